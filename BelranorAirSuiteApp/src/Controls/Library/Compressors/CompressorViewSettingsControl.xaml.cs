/*
 * Code-behind for the compressor settings view, doing nothing beyond loading its XAML layout.
 */
using System.Windows.Controls;

namespace Belranor.AirSuite.App.Controls.Library.Compressors
{
    public partial class CompressorViewSettingsControl : UserControl
    {
        public CompressorViewSettingsControl()
        {
            InitializeComponent();
        }
    }
}
