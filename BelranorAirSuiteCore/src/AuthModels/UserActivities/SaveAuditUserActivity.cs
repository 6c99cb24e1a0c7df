namespace Belranor.AirSuite.Core.AuthModels.UserActivities
{
    /// <summary>
    /// An air audit was saved.
    /// </summary>
    public class SaveAuditUserActivity : IUserActivity
    {
        public int UserActivityTypeId => 2;
        public string TelemetryDescription => "Save Audit";
    }
}
