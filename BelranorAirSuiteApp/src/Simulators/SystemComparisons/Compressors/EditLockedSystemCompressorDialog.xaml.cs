/*
 * Code-behind for a MahApps CustomDialog that only loads its layout from XAML.
 */
using MahApps.Metro.Controls.Dialogs;

namespace Belranor.AirSuite.App.Simulators.SystemComparisons.Compressors
{
    public partial class EditLockedSystemCompressorDialog : CustomDialog
    {
        public EditLockedSystemCompressorDialog()
        {
            InitializeComponent();
        }
    }
}
