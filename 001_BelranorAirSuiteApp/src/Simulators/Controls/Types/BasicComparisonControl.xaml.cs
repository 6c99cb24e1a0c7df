using Belranor.AirSuite.Core.Models;
using Belranor.AirSuite.Core.Models.Simulators;
using Belranor.AirSuite.Core.Models.Simulators.Comparisons;
using Belranor.AirSuite.Core.Models.Simulators.Settings;
using Belranor.AirSuite.Core.ViewModels;
using System.Windows;
using System.Windows.Controls;
using Belranor.AirSuite.Client.Extensions.UserControlT;
using Belranor.AirSuite.Client.ViewModels;

namespace Belranor.AirSuite.App.Simulators.Controls.Types
{
    /// <summary>
    /// Interaction logic for BasicComparisonControl.xaml
    /// </summary>
    public partial class BasicComparisonControl : UserControl
    {
        /// <summary>
        /// Code-behind does only layout setup; comparison data and behaviour belong in whatever
        /// DataContext the XAML or the host supplies.
        /// </summary>
        public BasicComparisonControl()
        {
            // Must run first so named XAML elements exist before anything touches them.
            InitializeComponent();
        }
    }
}
