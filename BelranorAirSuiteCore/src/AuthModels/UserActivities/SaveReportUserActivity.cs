namespace Belranor.AirSuite.Core.AuthModels.UserActivities
{
    /// <summary>
    /// A report of the Reports page was saved; the description names it.
    /// </summary>
    public class SaveReportUserActivity : IUserActivity
    {
        private readonly string _reportName;

        public SaveReportUserActivity(string reportName)
        {
            _reportName = reportName;
        }

        public int UserActivityTypeId => 10;
        public string TelemetryDescription => $"Save Report: {_reportName}";
    }
}
