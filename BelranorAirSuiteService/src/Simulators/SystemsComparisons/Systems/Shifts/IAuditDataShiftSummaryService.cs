namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Systems.Shifts
{
    /// <summary>
    /// Shift summary service for a project's audit data: totals per shift over every simulated point.
    /// </summary>
    public interface IAuditDataShiftSummaryService : IShiftSummaryService
    {
    }
}
