/*
 * Builds the customer-with-shared-projects dialog, a MahApps.Metro CustomDialog, from its XAML
 * markup by calling InitializeComponent in the constructor.
 */
using MahApps.Metro.Controls.Dialogs;

namespace Belranor.AirSuite.App.AirAudits.Dialogs
{
    /// <summary>
    /// Interaction logic for CustomerWithSharedProjectsDialog.xaml
    /// </summary>
    public partial class CustomerWithSharedProjectsDialog : CustomDialog
    {
        public CustomerWithSharedProjectsDialog()
        {
            InitializeComponent();
        }
    }
}
