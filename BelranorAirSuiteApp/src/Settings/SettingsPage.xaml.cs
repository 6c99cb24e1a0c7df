/*
 * Code-behind for the settings page that builds the XAML and then keeps its data context, cast to
 * SettingsViewModel, in a field.
 */
using Belranor.AirSuite.App.Controls;

namespace Belranor.AirSuite.App.Settings
{
    /// <summary>
    /// Interaction logic for SettingsPage.xaml
    /// </summary>
    public partial class SettingsPage : AirSuitePage
    {
        private readonly SettingsViewModel _vm;

        public SettingsPage()
        {
            InitializeComponent();

            _vm = (SettingsViewModel)DataContext;
        }
    }
}
