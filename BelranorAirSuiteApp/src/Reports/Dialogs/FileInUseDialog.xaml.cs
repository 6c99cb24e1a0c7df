/*
 * Code-behind for a MahApps Metro custom dialog; the constructor only loads the content defined in
 * its XAML.
 */
using MahApps.Metro.Controls.Dialogs;
namespace Belranor.AirSuite.App.Reports.Dialogs
{
    /// <summary>
    /// Interaction logic for FileInUseDialog.xaml
    /// </summary>
    public partial class FileInUseDialog : CustomDialog
    {
        public FileInUseDialog()
        {
            InitializeComponent();
        }
    }
}
