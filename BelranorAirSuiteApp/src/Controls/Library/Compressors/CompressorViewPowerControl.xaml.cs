/*
 * Code-behind for the compressor power view; it only loads its XAML content.
 */
using System.Windows.Controls;

namespace Belranor.AirSuite.App.Controls.Library.Compressors
{
    public partial class CompressorViewPowerControl : UserControl
    {
        public CompressorViewPowerControl()
        {
            InitializeComponent();
        }
    }
}
