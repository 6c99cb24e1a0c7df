using Belranor.AirSuite.Service.DataFiles.FileProcessors;

namespace Belranor.AirSuite.Service.Services.Interfaces
{
    /// <summary>
    /// The file processor for files without the Belranor markers.
    /// </summary>
    public interface IGenericFileProcessor : IFileProcessor
    {
    }
}
