namespace Belranor.AirSuite.App.Simulators.SystemComparisons.Compressors
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for SystemCompressorControl.xaml
    /// </summary>
    public partial class SystemCompressorControl : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SystemCompressorControl" /> class.
        /// </summary>
        public SystemCompressorControl()
        {
            // Builds the tree from the markup, so the x:Name fields such as ButtonAddCompressor
            // stay null until this call returns.
            this.InitializeComponent();
        }
    }
}
