/*
 * Code-behind for the project customer section: once loaded it binds the edit-customer dialog
 * resource to the view model's EditCustomerViewModel; saving applies the edit through SetCustomer
 * and closes the dialog, while cancelling only closes it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using GalaSoft.MvvmLight.Messaging;
using MahApps.Metro.Controls.Dialogs;
using Belranor.AirSuite.App.AirAudits.Controls;
using Belranor.AirSuite.Core.LibraryModels;

namespace Belranor.AirSuite.App.AirAudits.Controls
{
    /// <summary>
    /// Interaction logic for ProjectCustomerControl.xaml
    /// </summary>
    public partial class ProjectCustomerControl : UserControl
    {
        private ProjectCustomerViewModel _vm;

        public ProjectCustomerControl()
        {
            InitializeComponent();
            Loaded += OnLoaded;
        }

        private void OnLoaded(object sender, RoutedEventArgs routedEventArgs)
        {
            var editDialog = (CustomDialog)Resources["EditCustomerDialog"];

            _vm = (ProjectCustomerViewModel)DataContext;
            // If the view model or the dialog resource is missing, the dialog's data context is
            // left as it was.
            if (_vm != null && editDialog != null)
            {
                editDialog.DataContext = _vm.EditCustomerViewModel;
            }
        }

        private async void EditCustomerDialog_OnSaveCustomer(object sender, RoutedEventArgs e)
        {
            // SetCustomer runs before CloseDialogAsync, so the change is applied before the dialog
            // goes away.
            _vm.SetCustomer();
            await _vm.CloseDialogAsync();
        }

        private async void EditAuditCustomerDialog_OnCancelCustomerCustomerDialog_OnCancelCustomer(object sender, RoutedEventArgs e)
        {
            await _vm.CloseDialogAsync();
        }
    }
}
