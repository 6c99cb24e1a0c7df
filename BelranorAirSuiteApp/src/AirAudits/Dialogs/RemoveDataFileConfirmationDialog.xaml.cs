/*
 * Builds the remove-data-file confirmation dialog, a MahApps.Metro CustomDialog, from its XAML
 * markup by calling InitializeComponent in the constructor.
 */
using MahApps.Metro.Controls.Dialogs;

namespace Belranor.AirSuite.App.AirAudits.Dialogs
{
    /// <summary>
    /// Interaction logic for RemoveDataFileConfirmationDialog.xaml
    /// </summary>
    public partial class RemoveDataFileConfirmationDialog : CustomDialog
    {
        public RemoveDataFileConfirmationDialog()
        {
            InitializeComponent();
        }
    }
}
