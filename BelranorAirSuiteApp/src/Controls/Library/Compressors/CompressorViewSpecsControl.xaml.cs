/*
 * Code-behind for the compressor specs view; it only builds its XAML layout.
 */
using System.Windows.Controls;

namespace Belranor.AirSuite.App.Controls.Library.Compressors
{
    public partial class CompressorViewSpecsControl : UserControl
    {
        public CompressorViewSpecsControl()
        {
            InitializeComponent();
        }
    }
}
