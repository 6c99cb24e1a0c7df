/*
 * MahApps Metro custom dialog code-behind; construction only runs InitializeComponent to build the
 * XAML content.
 */
using MahApps.Metro.Controls.Dialogs;
namespace Belranor.AirSuite.App.Reports.Dialogs
{
    /// <summary>
    /// Interaction logic for OutOfMemoryDialog.xaml
    /// </summary>
    public partial class OutOfMemoryDialog : CustomDialog
    {
        public OutOfMemoryDialog()
        {
            InitializeComponent();
        }
    }
}
