namespace Belranor.AirSuite.Core.AuthModels.UserActivities
{
    /// <summary>
    /// The signed-in user started the program.
    /// </summary>
    public class LaunchUserActivity : IUserActivity
    {
        public int UserActivityTypeId => 1;
        public string TelemetryDescription => "Launch";
    }
}
