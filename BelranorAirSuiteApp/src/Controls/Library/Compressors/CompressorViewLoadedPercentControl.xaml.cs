/*
 * Code-behind for the compressor view loaded percent display; the constructor only loads its
 * XAML-declared content through InitializeComponent.
 */
using System.Windows.Controls;

namespace Belranor.AirSuite.App.Controls.Library.Compressors
{
    /// <summary>
    /// Interaction logic for CompressorViewLoadedPercentControl.xaml
    /// </summary>
    public partial class CompressorViewLoadedPercentControl : UserControl
    {
        public CompressorViewLoadedPercentControl()
        {
            InitializeComponent();
        }
    }
}
