// Stand-in for the package MahApps.Metro (not served here), holding only what the App uses.
namespace MahApps.Metro.Controls.Dialogs
{
    public class CustomDialog : BaseMetroDialog
    {
    }
}
