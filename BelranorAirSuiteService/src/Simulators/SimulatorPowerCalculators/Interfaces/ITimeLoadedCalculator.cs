/*
 * Returns loaded and unloaded time from percent capacity, storage volume, load delta, rated
 * capacity and ambient pressure, and only the loaded time also takes a step percent.
 */
namespace Belranor.AirSuite.Service.Simulators.SimulatorPowerCalculators.Interfaces
{
    public interface ITimeLoadedCalculator
    {
        decimal CalculateTimeLoaded(decimal percentCapacity, decimal stepPercent, decimal storageVolume, decimal loadDelta, decimal ratedCapacity, decimal ambientPressure);
        decimal CalculateTimeUnloaded(decimal percentCapacity, decimal storageVolume, decimal loadDelta, decimal ratedCapacity, decimal ambientPressure);
    }
}
