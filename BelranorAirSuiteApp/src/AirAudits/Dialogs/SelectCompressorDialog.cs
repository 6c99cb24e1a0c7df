/*
 * Code-behind for a MahApps custom dialog whose only logic is loading its XAML markup on
 * construction.
 */
namespace Belranor.AirSuite.App.AirAudits.Dialogs
{
    using MahApps.Metro.Controls.Dialogs;

    /// <summary>
    /// Interaction logic for SelectCompressorDialog.xaml.
    /// </summary>
    public partial class SelectCompressorDialog : CustomDialog
    {
        public SelectCompressorDialog()
        {
            // Without this call, the controls defined in the markup are never created.
            this.InitializeComponent();
        }
    }
}
