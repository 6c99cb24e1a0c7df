/*
 * Declares an asynchronous initialization and a pressure lookup keyed by whole-number elevation.
 */
using System.Threading.Tasks;
namespace Belranor.AirSuite.Service.Services.Interfaces
{
    public interface ILookupElevationPressureService
    {
        Task InitializeAsync();

        decimal GetByElevation(int elevation);
    }
}
