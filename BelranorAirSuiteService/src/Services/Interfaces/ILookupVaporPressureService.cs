/*
 * Declares an asynchronous initialization and a vapor pressure lookup keyed by whole-number
 * temperature.
 */
using System.Threading.Tasks;
namespace Belranor.AirSuite.Service.Services.Interfaces
{
    public interface ILookupVaporPressureService
    {
        Task InitializeAsync();

        decimal GetByTemperature(int temperature);
    }
}
