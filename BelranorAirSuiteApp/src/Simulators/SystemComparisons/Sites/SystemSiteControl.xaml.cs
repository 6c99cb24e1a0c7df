/*
 * WPF user control code-behind that adds nothing beyond loading its XAML-defined layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace Belranor.AirSuite.App.Simulators.SystemComparisons.Sites
{
    /// <summary>
    /// Interaction logic for SystemSiteControl.xaml
    /// </summary>
    public partial class SystemSiteControl : UserControl
    {
        public SystemSiteControl()
        {
            // Builds the XAML-declared element tree, so any later constructor code that uses named
            // elements must come after this call.
            InitializeComponent();
        }
    }
}
