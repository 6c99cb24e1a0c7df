/*
 * Code-behind for the compressor curve type view; the constructor just builds the layout declared
 * in XAML through InitializeComponent.
 */
using System.Windows.Controls;

namespace Belranor.AirSuite.App.Controls.Library.Compressors
{
    /// <summary>
    /// Interaction logic for CompressorCurveTypeControl.xaml
    /// </summary>
    public partial class CompressorCurveTypeControl : UserControl
    {
        public CompressorCurveTypeControl()
        {
            InitializeComponent();
        }
    }
}
