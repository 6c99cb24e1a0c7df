namespace Belranor.AirSuite.Core.AuthModels.UserActivities
{
    /// <summary>
    /// A library compressor was saved.
    /// </summary>
    public class SaveCompressorUserActivity : IUserActivity
    {
        public int UserActivityTypeId => 3;
        public string TelemetryDescription => "Save Compressor";
    }
}
