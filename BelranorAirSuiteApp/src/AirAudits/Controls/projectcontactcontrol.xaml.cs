/*
 * Code-behind for the project contacts section: once loaded it binds the add-contact dialog
 * resource to the view model's AddContactViewModel, and the dialog's save and cancel events either
 * add the contact and close, or just close.
 */
using System.Windows;
using System.Windows.Controls;
using MahApps.Metro.Controls.Dialogs;
using Belranor.AirSuite.App.AirAudits.Controls;

namespace Belranor.AirSuite.App.AirAudits.Controls
{
    /// <summary>
    /// Interaction logic for ProjectContactControl.xaml
    /// </summary>
    public partial class ProjectContactControl : UserControl
    {
        private ProjectContactViewModel _vm;

        public ProjectContactControl()
        {
            InitializeComponent();
            Loaded += OnLoaded;
        }

        private void OnLoaded(object sender, RoutedEventArgs routedEventArgs)
        {
            var addContactDialog = (CustomDialog)Resources["AddContactDialog"];

            _vm = (ProjectContactViewModel)DataContext;
            if (_vm != null && addContactDialog != null)
            {
                addContactDialog.DataContext = _vm.AddContactViewModel;
            }
        }

        private async void AddContactDialog_OnSaveContact(object sender, RoutedEventArgs e)
        {
            // Save does not check anything here first; AddContact runs and the dialog closes after
            // it returns.
            _vm.AddContact();
            await _vm.CloseDialogAsync();
        }

        private async void AddContactDialog_OnCancelContact(object sender, RoutedEventArgs e)
        {
            await _vm.CloseDialogAsync();
        }
    }
}
