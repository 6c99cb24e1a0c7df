/*
 * Code-behind for a custom dialog whose constructor just loads its XAML-defined content.
 */
using MahApps.Metro.Controls.Dialogs;
namespace Belranor.AirSuite.App.Reports.Dialogs
{
    public partial class FileProcessingOutOfMemoryDialog : CustomDialog
    {
        public FileProcessingOutOfMemoryDialog()
        {
            InitializeComponent();
        }
    }
}
