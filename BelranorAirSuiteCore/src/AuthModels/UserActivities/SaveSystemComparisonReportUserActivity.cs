namespace Belranor.AirSuite.Core.AuthModels.UserActivities
{
    /// <summary>
    /// A system comparison report was saved.
    /// </summary>
    public class SaveSystemComparisonReportUserActivity : IUserActivity
    {
        public int UserActivityTypeId => 9;
        public string TelemetryDescription => "Save System Comparison Report";
    }
}
