/*
 * Custom dialog code-behind that only loads its XAML markup.
 */
using MahApps.Metro.Controls.Dialogs;
namespace Belranor.AirSuite.App.Reports.Dialogs
{
    public partial class MissingFileDialog : CustomDialog
    {
        public MissingFileDialog()
        {
            InitializeComponent();
        }
    }
}
