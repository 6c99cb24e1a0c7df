namespace Belranor.AirSuite.Core.ReportingModels
{
    /// <summary>
    /// Explicit numbers from 1 keep each report type's value fixed even if members are reordered.
    /// </summary>
    public enum ReportTypes
    {
        MainReport = 1,
        SimulationReport = 2,
        StandardGraph = 3,
        CustomGraph = 4,
        CalculationReport = 5,
        OtherReport = 6
    }
}
