/*
 * Once loaded, the control takes its view model from DataContext and hands it the edit dialog
 * stored in its resources. The dialog's save and cancel handlers then pass control to that view
 * model: save calls SetSelectedCompressor and cancel calls CloseDialogAsync. Validation errors
 * raised in the view change the view model's invalid-property counter.
 */
using MahApps.Metro.Controls.Dialogs;
using System.Windows;
using System.Windows.Controls;
using Belranor.AirSuite.App.ViewModel;

namespace Belranor.AirSuite.App.AirAudits.Controls
{
    /// <summary>
    /// Interaction logic for AuditCompressorControl.xaml
    /// </summary>
    public partial class AuditCompressorControl
    {
        private AuditCompressorViewModel _vm;

        public AuditCompressorControl()
        {
            InitializeComponent();

            Loaded += OnLoaded;
        }

        private void OnLoaded(object sender, RoutedEventArgs routedEventArgs)
        {
            _vm = (AuditCompressorViewModel)DataContext;
            if (_vm != null)
            {
                // The view model shows this dialog through EditDialog when editing a compressor,
                // so it must be assigned here before any edit starts.
                var dialog = (CustomDialog)Resources["EditAuditCompressorDialog"];
                _vm.EditDialog = dialog;
            }
        }

        private async void EditCompressorDialog_OnSaveCompressor(object sender, RoutedEventArgs e)
        {
            // This uses the _vm captured in OnLoaded.
            await _vm.SetSelectedCompressor();
        }

        private async void EditAuditCompressorDialog_OnCancelCompressorCompressorDialog_OnCancelCompressor(object sender, RoutedEventArgs e)
        {
            await _vm.CloseDialogAsync();
        }

        private void Validation_Error(object sender, ValidationErrorEventArgs e)
        {
            if (DataContext == null)
            {
                return;
            }

            var vm = (ValidatedViewModel)DataContext;

            // Added adds one and Removed subtracts one, so the counter tracks errors currently
            // reported. For example, two Added events followed by one Removed leave it at 1.
            switch (e.Action)
            {
                case ValidationErrorEventAction.Added:
                    vm.InvalidPropertyCount++;
                    break;

                case ValidationErrorEventAction.Removed:
                    vm.InvalidPropertyCount--;
                    break;
                default:
                    break;
            }
        }
    }
}
