/*
 * Contract for a dashboard activity entry: an image source plus display text.
 */
namespace Belranor.AirSuite.App.Dashboards.MyRecentActivities
{
    public interface IRecentActivity
    {
        string ImageSource { get; }
        string ActivityText { get; }
    }
}
