/*
 * Holds the editable site conditions for one simulator system (city name, elevation, average
 * temperature and relative humidity) and checks them through IDataErrorInfo. Values come either
 * from an existing system through SetSelectedSite(ISimulatorSystem) or from a site the user picks
 * in a SelectSiteDialog. The dialog's confirm and cancel events are subscribed only while it is
 * open. Every property change that Set reports raises OnInvalidPropertyCountChanged so listeners
 * can recount errors. GetSite turns the current values back into a new SystemSite.
 */
using System;
using System.ComponentModel;
using ISite = Belranor.AirSuite.Core.Interfaces.ISite;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Command;
using MahApps.Metro.Controls.Dialogs;
using Belranor.AirSuite.App.AirAudits.Dialogs;
using Belranor.AirSuite.App.ViewModel;
using Belranor.AirSuite.Core;
using Belranor.AirSuite.Core.Interfaces;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Core.SimulatorModels.SystemComparisons;

namespace Belranor.AirSuite.App.Simulators.SystemComparisons.Sites
{
    using EventArgs = System.EventArgs;
    public class SystemSiteViewModel : ValidatedViewModel2, IDataErrorInfo
    {
        private readonly IDialogCoordinator _dialogCoordinator;
        /// <summary>
        /// Taken from the system's Id in SetSelectedSite(ISimulatorSystem), not from a chosen site,
        /// and written back as SystemSite.Id by GetSite.
        /// </summary>
        private Guid _siteId;
        /// <summary>
        /// Never shown to the user; it is carried over from the last applied site so that GetSite
        /// keeps the site's creation date.
        /// </summary>
        private DateTime _dateCreated;
        private string _siteName;
        private decimal _siteElevation;
        private decimal _siteAverageTemperature;
        private decimal _siteAverageRelativeHumidity;
        private RelayCommand _changeSiteCommand;

        public SystemSiteViewModel(IDialogCoordinator dialogCoordinator)
        {
            _dialogCoordinator = dialogCoordinator;

            SelectSiteViewModel = new SelectSiteViewModel();

            // The numeric fields start at DefaultDecimal.UnsetValue instead of 0 until a site or
            // system is applied.
            SiteElevation = DefaultDecimal.UnsetValue;
            SiteAverageTemperature = DefaultDecimal.UnsetValue;
            SiteAverageRelativeHumidity = DefaultDecimal.UnsetValue;
        }

        public SelectSiteViewModel SelectSiteViewModel { get; set; }

        public bool IsLockedAuditSystem { get; set; }

        public string SiteName
        {
            get => _siteName;
            set
            {
                // Set returns true only when the value actually changed, so here and in the other
                // setters listeners are asked to recount errors only on a real change.
                if (Set(ref _siteName, value, false, nameof(SiteName)))
                {
                    OnInvalidPropertyCountChanged();
                }
            }
        }

        public decimal SiteElevation
        {
            get => _siteElevation;
            set
            {
                if (Set(ref _siteElevation, value, false, nameof(SiteElevation)))
                {
                    OnInvalidPropertyCountChanged();
                }
            }
        }

        public decimal SiteAverageTemperature
        {
            get => _siteAverageTemperature;
            set
            {
                if (Set(ref _siteAverageTemperature, value, false, nameof(SiteAverageTemperature)))
                {
                    OnInvalidPropertyCountChanged();
                }
            }
        }

        public decimal SiteAverageRelativeHumidity
        {
            get => _siteAverageRelativeHumidity;
            set
            {
                if (Set(ref _siteAverageRelativeHumidity, value, false, nameof(SiteAverageRelativeHumidity)))
                {
                    OnInvalidPropertyCountChanged();
                }
            }
        }

        /// <summary>
        /// The command is created on first read and then reused, so bindings always get the same
        /// instance.
        /// </summary>
        public RelayCommand ChangeSiteCommand => _changeSiteCommand ?? (_changeSiteCommand = new RelayCommand(
            async () => { await ChangeSiteAsync(); }));

        private async Task ChangeSiteAsync()
        {
            // Handlers are attached on every open and removed on confirm or cancel; without that
            // removal each reopen would add another pair, and a single confirm would then apply
            // the site and close more than once.
            SelectSiteViewModel.SelectionConfirmed += SelectSiteViewModelOnSelectionConfirmed;
            SelectSiteViewModel.SelectionCancelled += SelectSiteViewModelOnSelectionCancelled;

            var dialog = new SelectSiteDialog { DataContext = SelectSiteViewModel };
            await ShowDialogAsync(dialog);
        }

        public async Task ShowDialogAsync(CustomDialog dialog)
        {
            // Set before the dialog is shown, so the dialog in use is known when the confirm or
            // cancel handler calls CloseDialogAsync.
            ActiveDialog = dialog;
            await _dialogCoordinator.ShowMetroDialogAsync(this, dialog);
        }

        private async void SelectSiteViewModelOnSelectionConfirmed(object sender, Site site)
        {
            SetSelectedSite((ISite)site);

            // Unsubscribing happens before the await, so the handlers are already gone while the
            // close is still in progress.
            UnsubscribeToSelectionDialog();
            await CloseDialogAsync();
        }

        private async void SelectSiteViewModelOnSelectionCancelled(object sender, EventArgs eventArgs)
        {
            UnsubscribeToSelectionDialog();
            await CloseDialogAsync();
        }

        private void UnsubscribeToSelectionDialog()
        {
            SelectSiteViewModel.SelectionConfirmed -= SelectSiteViewModelOnSelectionConfirmed;
            SelectSiteViewModel.SelectionCancelled -= SelectSiteViewModelOnSelectionCancelled;
        }

        public void SetSelectedSite(ISimulatorSystem system)
        {
            // The id is stored before the Site check, so it changes even when the system has no
            // Site; in that case the name, the values and IsLockedAuditSystem keep their previous
            // contents.
            _siteId = system.Id;

            if (system?.Site == null) return;

            SetSelectedSite(system.Site);

            IsLockedAuditSystem = system.IsLockedAuditSystem;
        }

        private void SetSelectedSite(ISite site)
        {
            if (site == null) return;

            // Each value goes through its property setter, so validation listeners hear about
            // every field that changes.
            SiteName = site.City;
            SiteElevation = site.Elevation;
            SiteAverageTemperature = site.AverageTemperature;
            SiteAverageRelativeHumidity = site.AverageHumidity;
            _dateCreated = site.DateCreated;
        }

        public async Task LoadAsync()
        {
            await SelectSiteViewModel.LoadAsync();
        }

        public SystemSite GetSite()
        {
            // A fresh SystemSite is built on every call from the current values, so edits made
            // after a site was selected are included.
            return new SystemSite
            {
                Id = _siteId,
                City = SiteName,
                Elevation = SiteElevation,
                AverageTemperature = SiteAverageTemperature,
                AverageHumidity = SiteAverageRelativeHumidity,
                DateCreated = _dateCreated
            };
        }

        #region Validation

        /// <summary>
        /// WPF binding asks for errors by property name; each known name runs its check and message
        /// through ValidateProperty, and any other name returns an empty string.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case nameof(SiteName):
                        return ValidateProperty(nameof(SiteName), ValidateSiteName, "Site name is required");
                    case nameof(SiteElevation):
                        return ValidateProperty(nameof(SiteElevation), ValidateSiteElevation,
                            "Elevation must be between 0 and 25,000 ft");
                    case nameof(SiteAverageTemperature):
                        return ValidateProperty(nameof(SiteAverageTemperature), ValidateSiteAverageTemperature,
                            "Temperature must be between -40 and 150 degrees F");
                    case nameof(SiteAverageRelativeHumidity):
                        return ValidateProperty(nameof(SiteAverageRelativeHumidity), ValidateHumidity,
                            "Humidity must be between 0 and 100%");
                    default:
                        return string.Empty;
                }
            }
        }

        /// <summary>
        /// Each Validate method returns true when the value is out of range, and the bounds
        /// themselves are allowed: humidity 100 gives false, while 100.5 gives true.
        /// </summary>
        private bool ValidateHumidity()
        {
            return SiteAverageRelativeHumidity < 0 || SiteAverageRelativeHumidity > 100;
        }

        private bool ValidateSiteElevation()
        {
            // For example, 25000 gives false, while 25001 or -1 give true.
            return SiteElevation < 0 || SiteElevation > 25000;
        }

        private bool ValidateSiteName()
        {
            return string.IsNullOrWhiteSpace(SiteName);
        }

        private bool ValidateSiteAverageTemperature()
        {
            // Both -40 and 150 are allowed; -40.1 or 150.1 return true.
            return SiteAverageTemperature < -40 || SiteAverageTemperature > 150;
        }

        /// <summary>
        /// There is no object-level error; errors are reported only per property, through the
        /// indexer.
        /// </summary>
        public string Error => null;

        #endregion
    }
}
