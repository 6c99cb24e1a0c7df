namespace Belranor.AirSuite.Core.AuthModels.UserActivities
{
    /// <summary>
    /// A controls comparison report was saved.
    /// </summary>
    public class SaveControlsComparisonReportUserActivity : IUserActivity
    {
        public int UserActivityTypeId => 8;
        public string TelemetryDescription => "Save Controls Comparison Report";
    }
}
