namespace Belranor.AirSuite.Core.AuthModels.UserActivities
{
    /// <summary>
    /// An action of the user that is recorded as a UserActivity row of its UserActivityType and
    /// sent as a telemetry event with its description.
    /// </summary>
    public interface IUserActivity
    {
        int UserActivityTypeId { get; }
        string TelemetryDescription { get; }
    }
}
