namespace Belranor.AirSuite.Core.AuthModels.UserActivities
{
    /// <summary>
    /// A calculator was added to the project; the description names it.
    /// </summary>
    public class AddCalculatorUserActivity : IUserActivity
    {
        private readonly string _calculatorName;

        public AddCalculatorUserActivity(string calculatorName)
        {
            _calculatorName = calculatorName;
        }

        public int UserActivityTypeId => 4;
        public string TelemetryDescription => $"Add Calculator: {_calculatorName}";
    }
}
