namespace Belranor.AirSuite.Core.AuditModels
{
    /// <summary>
    /// Result of the GetProjectTypeSummary procedure for the selected project: how many audits,
    /// simulators of each type and calculators it holds, shown in the projects page's summary.
    /// </summary>
    public class ProjectTypeSummary
    {
        public int AuditCount { get; set; }
        public int ControlComparisonCount { get; set; }
        public int BasicComparisonCount { get; set; }
        public int SystemComparisonCount { get; set; }
        public int CalculatorCount { get; set; }
    }
}
