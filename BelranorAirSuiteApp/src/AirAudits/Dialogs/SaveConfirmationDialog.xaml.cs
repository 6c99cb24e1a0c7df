/*
 * Builds the save confirmation dialog, a MahApps.Metro CustomDialog, from its XAML markup through
 * InitializeComponent.
 */
using MahApps.Metro.Controls.Dialogs;

namespace Belranor.AirSuite.App.AirAudits.Dialogs
{
    /// <summary>
    /// Interaction logic for SaveConfirmationDialog.xaml
    /// </summary>
    public partial class SaveConfirmationDialog : CustomDialog
    {
        public SaveConfirmationDialog()
        {
            InitializeComponent();
        }
    }
}
