/*
 * WPF user control code-behind whose constructor only builds the control from its XAML markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace Belranor.AirSuite.App.Simulators.Controls.Types
{
    /// <summary>
    /// Interaction logic for BasicComparisonControl.xaml
    /// </summary>
    public partial class BasicComparisonControl : UserControl
    {
        public BasicComparisonControl()
        {
            // Named XAML elements stay unset until this call runs.
            InitializeComponent();
        }
    }
}
