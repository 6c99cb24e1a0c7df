/*
 * Code-behind for a WPF user control whose only job is to load its markup layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace Belranor.AirSuite.App.Simulators.SystemComparisons.Utilities
{
    /// <summary>
    /// Interaction logic for SystemUtilityControl.xaml
    /// </summary>
    public partial class SystemUtilityControl : UserControl
    {
        public SystemUtilityControl()
        {
            // Loads the generated markup, and the control's XAML-declared elements do not exist
            // until it has run.
            InitializeComponent();
        }
    }
}
