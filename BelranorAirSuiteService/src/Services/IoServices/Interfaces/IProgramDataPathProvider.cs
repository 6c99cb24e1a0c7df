namespace Belranor.AirSuite.Service.Services.IoServices.Interfaces
{
    /// <summary>
    /// The path provider whose base path is the program's data directory.
    /// </summary>
    public interface IProgramDataPathProvider : IPathProvider
    {
    }
}
