namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Systems.Shifts
{
    /// <summary>
    /// Shift summary service for manually entered shifts: one summary line per shift and compressor.
    /// </summary>
    public interface IManualShiftSummaryService : IShiftSummaryService
    {
    }
}
