/*
 * Builds the unsaved-changes dialog, a MahApps.Metro CustomDialog, from its XAML markup through
 * InitializeComponent.
 */
using MahApps.Metro.Controls.Dialogs;

namespace Belranor.AirSuite.App.AirAudits.Dialogs
{
    /// <summary>
    /// Interaction logic for UnsavedChangesDialog.xaml
    /// </summary>
    public partial class UnsavedChangesDialog : CustomDialog
    {
        public UnsavedChangesDialog()
        {
            InitializeComponent();
        }
    }
}
