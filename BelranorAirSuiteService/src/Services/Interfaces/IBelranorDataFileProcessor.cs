using Belranor.AirSuite.Service.DataFiles.FileProcessors;

namespace Belranor.AirSuite.Service.Services.Interfaces
{
    /// <summary>
    /// The file processor for the Belranor logger format.
    /// </summary>
    public interface IBelranorDataFileProcessor : IFileProcessor
    {
    }
}
