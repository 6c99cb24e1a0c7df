/*
 * Code-behind for the site section: once loaded it points the select-site dialog resource at the
 * view model's SelectSiteViewModel, then applies or discards the dialog's choice and closes the
 * dialog through the view model.
 */
using System.Windows;
using System.Windows.Controls;
using MahApps.Metro.Controls.Dialogs;
using Belranor.AirSuite.App.AirAudits.Controls;
using Belranor.AirSuite.App.EventArgs;

namespace Belranor.AirSuite.App.AirAudits.Controls
{
    /// <summary>
    /// Interaction logic for AuditSiteControl.xaml
    /// </summary>
    public partial class AuditSiteControl : UserControl
    {
        private AuditSiteViewModel _vm = null;

        public AuditSiteControl()
        {
            InitializeComponent();
            Loaded += OnLoaded;
        }

        private void OnLoaded(object sender, RoutedEventArgs routedEventArgs)
        {
            var selectSiteDialog = (CustomDialog)Resources["SelectSiteDialog"];

            _vm = (AuditSiteViewModel)DataContext;
            // If either the view model or the dialog resource is missing when Loaded runs, the
            // dialog's data context is left unchanged.
            if (_vm != null && selectSiteDialog != null)
            {
                selectSiteDialog.DataContext = _vm.SelectSiteViewModel;
            }
        }

        private async void SelectSiteDialog_OnSaveSite(object sender, RoutedEventArgs e)
        {
            var selectedSite = ((SiteChangedEventArgs)e).SelectedSite;
            // With no site chosen the handler returns before closing, so the dialog stays open.
            if (selectedSite == null)
            {
                return;
            }

            _vm.SetSelectedSite(selectedSite);
            await _vm.CloseDialogAsync();
        }

        private async void SelectSiteDialog_OnCancelSite(object sender, RoutedEventArgs e)
        {
            await _vm.CloseDialogAsync();
        }
    }
}
