namespace Belranor.AirSuite.Core.AuthModels.UserActivities
{
    /// <summary>
    /// A basic comparison report was saved.
    /// </summary>
    public class SaveBasicComparisonReportUserActivity : IUserActivity
    {
        public int UserActivityTypeId => 7;
        public string TelemetryDescription => "Save Basic Comparison Report";
    }
}
