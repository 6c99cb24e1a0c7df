/*
 * Builds the remove-customer confirmation dialog, a MahApps.Metro CustomDialog, from its XAML
 * markup by calling InitializeComponent in the constructor.
 */
using MahApps.Metro.Controls.Dialogs;

namespace Belranor.AirSuite.App.AirAudits.Dialogs
{
    /// <summary>
    /// Interaction logic for RemoveCustomerConfirmationDialog.xaml
    /// </summary>
    public partial class RemoveCustomerConfirmationDialog : CustomDialog
    {
        public RemoveCustomerConfirmationDialog()
        {
            InitializeComponent();
        }
    }
}
