namespace Belranor.AirSuite.Core.AuthModels.UserActivities
{
    /// <summary>
    /// The combined report of the Reports page was saved. The activity types (Seed_UserActivities)
    /// hold no type of its own, so it counts as a saved report.
    /// </summary>
    public class SaveCombinedReportActivity : IUserActivity
    {
        public int UserActivityTypeId => 10;
        public string TelemetryDescription => "Save Report: Combined Report";
    }
}
