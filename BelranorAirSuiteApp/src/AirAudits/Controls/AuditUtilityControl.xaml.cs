/*
 * Code-behind that links the select-utility dialog to the audit utility view model. On load it
 * gives the dialog resource the view model's SelectUtilityViewModel. The dialog's save and cancel
 * events then update the view model and close the dialog.
 */
using MahApps.Metro.Controls.Dialogs;
using Belranor.AirSuite.App.AirAudits.Dialogs;
using Belranor.AirSuite.App.EventArgs;
using System.Windows;
using System.Windows.Controls;

namespace Belranor.AirSuite.App.AirAudits.Controls
{
    public partial class AuditUtilityControl : UserControl
    {
        private AuditUtilityViewModel _vm;

        public AuditUtilityControl()
        {
            InitializeComponent();
            Loaded += OnLoaded;
        }

        private void OnLoaded(object sender, RoutedEventArgs routedEventArgs)
        {
            var metroDialog = (CustomDialog) Resources[@"SelectUtilityDialog"];

            // The DataContext must be an AuditUtilityViewModel or null. The handlers below use
            // _vm, so they depend on this load step having run with a non-null context.
            _vm = (AuditUtilityViewModel)DataContext;

            if (_vm != null && metroDialog != null)
            {
                metroDialog.DataContext = _vm.SelectUtilityViewModel;
            }
        }

        private async void SelectUtilityDialog_OnSaveUtility(object sender, RoutedEventArgs e)
        {
            // The routed event must carry UtilityChangedEventArgs. The utility is copied into the
            // view model before the dialog closes.
            var utility = ((UtilityChangedEventArgs)e).SelectedUtility;

            _vm.SetSelectedUtility(utility);

            await _vm.CloseDialogAsync();
        }

        private async void SelectUtilityDialog_OnCancelUtility(object sender, RoutedEventArgs e)
        {
            await _vm.CloseDialogAsync();
        }
    }
}
