/*
 * Wraps a site list view model, resolved from the service locator, and turns the dialog's two
 * commands into events: SelectCommand raises SelectionConfirmed with the list's selected site, and
 * CancelCommand raises SelectionCancelled. The constructor only resolves the list, so callers
 * await LoadAsync before the list has data.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System;
using System.Threading.Tasks;
using Microsoft.Practices.ServiceLocation;
using Belranor.AirSuite.App.Library;

namespace Belranor.AirSuite.App.AirAudits.Dialogs
{
    using EventArgs = System.EventArgs;
    public class SelectSiteViewModel : ViewModelBase
    {
        #region CTOR

        public SelectSiteViewModel()
        {
            SiteListViewModel = ServiceLocator.Current.GetInstance<SiteListViewModel>();
        }

        #endregion

        #region EVENTS

        public event EventHandler<Core.LibraryModels.Site> SelectionConfirmed;
        public event EventHandler SelectionCancelled;

        #endregion

        #region MEMBERS

        #region VIEWMODELS

        private SiteListViewModel _siteListViewModel;

        #endregion

        #endregion

        #region PROPERTIES

        #region VIEWMODELS

        public SiteListViewModel SiteListViewModel
        {
            get { return _siteListViewModel; }
            // MvvmLight's Set raises PropertyChanged only when the new value differs from the
            // stored one.
            set { Set(ref _siteListViewModel, value); }
        }

        #endregion

        #endregion

        #region METHODS

        #region ASYNC

        public async Task LoadAsync()
        {
            // Reads the backing field, so assigning a null SiteListViewModel before loading makes
            // this throw.
            await _siteListViewModel.Load();
        }

        #endregion

        #endregion

        #region COMMANDS

        private RelayCommand _selectCommand;
        private RelayCommand _cancelCommand;

        public RelayCommand SelectCommand
        {
            get
            {
                // Built on first access and cached, so every binding gets the same command
                // instance.
                return _selectCommand
                    ?? (_selectCommand = new RelayCommand(
                        OnSelectionConfirmed));
            }
        }

        public RelayCommand CancelCommand
        {
            get
            {
                return _cancelCommand
                    ?? (_cancelCommand = new RelayCommand(
                        OnSelectionCancelled));
            }
        }

        #endregion


        #region EVENT METHODS

        protected virtual void OnSelectionConfirmed()
        {
            // The site is read when the command runs, not when the command was created.
            SelectionConfirmed?.Invoke(this, SiteListViewModel.SelectedSite);
        }

        protected virtual void OnSelectionCancelled()
        {
            SelectionCancelled?.Invoke(this, EventArgs.Empty);
        }

        #endregion
    }
}
