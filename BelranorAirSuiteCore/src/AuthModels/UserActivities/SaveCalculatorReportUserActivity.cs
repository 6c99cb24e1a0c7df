namespace Belranor.AirSuite.Core.AuthModels.UserActivities
{
    /// <summary>
    /// A calculator report was saved.
    /// </summary>
    public class SaveCalculatorReportUserActivity : IUserActivity
    {
        public int UserActivityTypeId => 5;
        public string TelemetryDescription => "Save Calculator Report";
    }
}
