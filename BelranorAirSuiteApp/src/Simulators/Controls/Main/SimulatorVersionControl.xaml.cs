/*
 * Connects the SelectVersionDialog resource to the version view model once the control is loaded,
 * and closes the dialog through that view model from both its save and cancel handlers.
 */
using System.Windows;
using System.Windows.Controls;
using MahApps.Metro.Controls.Dialogs;

namespace Belranor.AirSuite.App.Simulators.Controls.Main
{
    /// <summary>
    /// Interaction logic for SimulatorVersionControl.xaml
    /// </summary>
    public partial class SimulatorVersionControl : UserControl
    {
        private SimulatorVersionViewModel _vm;
        public SimulatorVersionControl()
        {
            InitializeComponent();

            Loaded += OnLoaded;
        }

        private void OnLoaded(object sender, RoutedEventArgs routedEventArgs)
        {
            CustomDialog dialog = (CustomDialog)Resources["SelectVersionDialog"];

            // With a null DataContext at load, _vm stays unset and the dialog keeps its own
            // context. A DataContext of another type throws InvalidCastException on the cast.
            if (DataContext != null)
            {
                _vm = (SimulatorVersionViewModel)DataContext;
                dialog.DataContext = _vm.SelectVersionViewModel;
            }
        }

        /// <summary>
        /// Save and cancel do the same thing here: both only close the dialog.
        /// </summary>
        private async void SelectVersionDialog_OnSaveVersion(object sender, RoutedEventArgs e)
        {
            await _vm.CloseDialogAsync();
        }

        private async void SelectVersionDialog_OnCancelVersion(object sender, RoutedEventArgs e)
        {
            await _vm.CloseDialogAsync();
        }
    }
}
