using System.Windows.Controls;

namespace Belranor.AirSuite.App.Calculators.Controls.Main
{
    /// <summary>
    /// Control for managing the Summary information related to calculator definition editing.
    /// </summary>
    public partial class CalculatorSummaryControl : UserControl
    {

        /// <summary>
        /// InitializeComponent creates the four named text boxes from the XAML, so they are null
        /// until it has run.
        /// </summary>
        public CalculatorSummaryControl()
        {
            this.InitializeComponent();
        }
    }
}
