namespace Belranor.AirSuite.Core.AuthModels.UserActivities
{
    /// <summary>
    /// A simulator was added to the project; the description names it.
    /// </summary>
    public class AddSimulatorUserActivity : IUserActivity
    {
        private readonly string _simulatorName;

        public AddSimulatorUserActivity(string simulatorName)
        {
            _simulatorName = simulatorName;
        }

        public int UserActivityTypeId => 6;
        public string TelemetryDescription => $"Add Simulator: {_simulatorName}";
    }
}
