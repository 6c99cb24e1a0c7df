/*
 * Code-behind for the compressor cost view; its only logic is loading the XAML layout.
 */
using System.Windows.Controls;

namespace Belranor.AirSuite.App.Controls.Library.Compressors
{
    public partial class CompressorCostControl : UserControl
    {
        public CompressorCostControl()
        {
            InitializeComponent();
        }
    }
}
