/*
 * Code-behind for the compressor loaded percent view; it only calls InitializeComponent to build
 * its XAML-defined content.
 */
using System.Windows.Controls;

namespace Belranor.AirSuite.App.Controls.Library.Compressors
{
    /// <summary>
    /// Interaction logic for CompressorLoadedPercentControl.xaml
    /// </summary>
    public partial class CompressorLoadedPercentControl : UserControl
    {
        public CompressorLoadedPercentControl()
        {
            InitializeComponent();
        }
    }
}
