/*
 * Code-behind for a Metro custom dialog that only loads its XAML.
 */
using MahApps.Metro.Controls.Dialogs;

namespace Belranor.AirSuite.App.AirAudits.Dialogs
{
    public partial class SharedProjectDataFilesDialog : CustomDialog
    {
        public SharedProjectDataFilesDialog()
        {
            InitializeComponent();
        }
    }
}
