/*
 * Declares a single accessor that returns a base path as a string.
 */
namespace Belranor.AirSuite.Service.Services.IoServices.Interfaces
{
    public interface IPathProvider
    {
        string GetBasePath();
    }
}
