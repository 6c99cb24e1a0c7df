/*
 * Code-behind for the compressor view control type display, containing no behaviour beyond
 * constructing its XAML layout via InitializeComponent.
 */
using System.Windows.Controls;

namespace Belranor.AirSuite.App.Controls.Library.Compressors
{
    /// <summary>
    /// Interaction logic for CompressorViewControlTypeControl.xaml
    /// </summary>
    public partial class CompressorViewControlTypeControl : UserControl
    {
        public CompressorViewControlTypeControl()
        {
            InitializeComponent();
        }
    }
}
