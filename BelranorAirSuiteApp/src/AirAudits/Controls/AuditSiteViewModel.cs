/*
 * Holds the editable copy of an audit site: its identity and creation date, a name, an elevation,
 * and average temperature and humidity. A site chosen through SelectSiteViewModel is copied in by
 * SetSelectedSite, and GetSite turns the current values back into a new AuditSite. Each property
 * setter goes through Set and, when the value changes, calls the parent's UpdateIsValid so overall
 * validity stays current. Per-field error messages come from the IDataErrorInfo indexer, which
 * pairs each property with a range or presence check.
 */
using MahApps.Metro.Controls.Dialogs;
using Belranor.AirSuite.App.AirAudits.Dialogs;
using Belranor.AirSuite.App.ViewModel;
using Belranor.AirSuite.App.ViewModel.Interfaces;
using Belranor.AirSuite.Core;
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Core.Interfaces;
using System;

using System.ComponentModel;
using ISite = Belranor.AirSuite.Core.Interfaces.ISite;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Command;

namespace Belranor.AirSuite.App.AirAudits.Controls
{
    /// <summary>
    /// Edits the audit site's name, elevation and climate averages. Every changed value asks the
    /// parent to recompute overall validity.
    /// </summary>
    public class AuditSiteViewModel : ValidatedViewModel2, IDataErrorInfo
    {
        /// <summary>
        /// Not null-checked, and every changed value calls it, so the constructor's caller must
        /// supply one.
        /// </summary>
        private readonly IParentViewModel _parentViewModel;

        /// <summary>
        /// Copied from the selected site and handed back unchanged by GetSite, so the returned
        /// AuditSite keeps the stored site's identity.
        /// </summary>
        private Guid _id;

        private DateTime _dateCreated;

        private string _siteName;
        private decimal _siteElevation;
        private decimal _siteAverageTemperature;
        private decimal _siteAverageRelativeHumidity;

        public AuditSiteViewModel(IParentViewModel parentViewModel)
        {
            SelectSiteViewModel = new SelectSiteViewModel();
            // Assigned before the setters below, because any changed value calls the parent.
            _parentViewModel = parentViewModel;

            // These go through the setters, so the parent's UpdateIsValid runs for each one whose
            // value differs from the field's zero default.
            SiteElevation = DefaultDecimal.UnsetValue;
            SiteAverageTemperature = DefaultDecimal.UnsetValue;
            SiteAverageRelativeHumidity = DefaultDecimal.UnsetValue;
        }

        /// <summary>
        /// Plain auto-property: replacing it raises no change notification.
        /// </summary>
        public SelectSiteViewModel SelectSiteViewModel { get; set; }

        public string SiteName
        {
            get => _siteName;
            set
            {
                // When the same name is assigned again, Set reports no change and the parent is
                // not asked to recompute.
                if (Set(ref _siteName, value))
                {
                    _parentViewModel.UpdateIsValid();
                }
            }
        }

        public decimal SiteElevation
        {
            get => _siteElevation;
            set
            {
                if (Set(ref _siteElevation, value))
                {
                    _parentViewModel.UpdateIsValid();
                }
            }
        }

        public decimal SiteAverageTemperature
        {
            get => _siteAverageTemperature;
            set
            {
                if (Set(ref _siteAverageTemperature, value))
                {
                    _parentViewModel.UpdateIsValid();
                }
            }
        }

        public decimal SiteAverageRelativeHumidity
        {
            get => _siteAverageRelativeHumidity;
            set
            {
                if (Set(ref _siteAverageRelativeHumidity, value))
                {
                    _parentViewModel.UpdateIsValid();
                }
            }
        }

        public void SetSelectedSite(ISite site)
        {
            // A null site is ignored, and every field keeps its current value.
            if (site == null)
            {
                return;
            }

            // _id and _dateCreated are only assigned here. Until a site is selected, GetSite
            // returns Guid.Empty and DateTime.MinValue for them.
            _id = site.Id;
            // The site's City becomes SiteName, and GetSite writes it back as City.
            SiteName = site.City;
            // Each assignment uses the setter, so selecting a site can call the parent's
            // UpdateIsValid up to four times, once per value that actually changes.
            SiteElevation = site.Elevation;
            SiteAverageTemperature = site.AverageTemperature;
            SiteAverageRelativeHumidity = site.AverageHumidity;
            _dateCreated = site.DateCreated;
        }

        public RelayCommand<BaseMetroDialog> ShowDialogCommand
        {
            // A new command is built on every read, and the dialog given as the command parameter
            // is passed to ShowDialogAsync.
            get { return new RelayCommand<BaseMetroDialog>(async dialog => { await ShowDialogAsync(dialog); }); }
        }

        public async Task LoadAsync()
        {
            // All loading is delegated to the site picker.
            await SelectSiteViewModel.LoadAsync();
        }

        public AuditSite GetSite()
        {
            // Takes a snapshot of the current values as they stand. Validity is not checked here,
            // so out-of-range values are returned too.
            var site = new AuditSite()
            {
                Id = _id,
                City = SiteName,
                Elevation = SiteElevation,
                AverageTemperature = SiteAverageTemperature,
                AverageHumidity = SiteAverageRelativeHumidity,
                DateCreated = _dateCreated
            };

            return site;
        }

        /// <summary>
        /// All bounds are inclusive: 0 and 25,000 ft, -40 and 150 °F, and 0 and 100% pass, while
        /// 25,000.5 ft fails.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                string result;
                // Bindings pass property names here. Any name not listed gets an empty string,
                // which IDataErrorInfo treats as no error.
                switch (columnName)
                {
                    case nameof(SiteName):
                        // Each check passes a predicate that returns true when the value is
                        // invalid, together with the message to show for it.
                        result = ValidateProperty(nameof(SiteName), ValidateSiteName,
                            "Site name is required");
                        break;
                    case nameof(SiteElevation):
                        result = ValidateProperty(nameof(SiteElevation), ValidateSiteElevation,
                            "Elevation must be between 0 and 25,000 ft");
                        break;
                    case nameof(SiteAverageTemperature):
                        result = ValidateProperty(nameof(SiteAverageTemperature), ValidateSiteAverageTemperature,
                            "Temperature must be between -40 and 150 degrees F");
                        break;
                    case nameof(SiteAverageRelativeHumidity):
                        result = ValidateProperty(nameof(SiteAverageRelativeHumidity), ValidateHumidity,
                            "Humidity must be between 0 and 100%");
                        break;
                    default:
                        result = string.Empty;
                        break;
                }

                return result;
            }
        }

        /// <summary>
        /// True means out of range: 100 passes, 100.1 fails.
        /// </summary>
        private bool ValidateHumidity()
        {
            return SiteAverageRelativeHumidity < 0 || SiteAverageRelativeHumidity > 100;
        }

        private bool ValidateSiteElevation()
        {
            // For example, -1 fails and 25000 passes.
            return SiteElevation < 0 || SiteElevation > 25000;
        }

        private bool ValidateSiteName()
        {
            // Null, empty and whitespace-only names all fail.
            return string.IsNullOrWhiteSpace(SiteName);
        }

        private bool ValidateSiteAverageTemperature()
        {
            // For example, -40.1 fails and -40 passes.
            return SiteAverageTemperature < -40 || SiteAverageTemperature > 150;
        }

        /// <summary>
        /// There is no object-level error; all messages come through the indexer.
        /// </summary>
        public string Error => null;

        public void UpdateIsValid()
        {
            // Gives holders of this view model a way to trigger the parent's validity recompute
            // without a reference to the parent.
            _parentViewModel.UpdateIsValid();
        }
    }


}
