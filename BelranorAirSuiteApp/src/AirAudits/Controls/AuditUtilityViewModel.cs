/*
 * Holds the utility chosen for an audit (id, name, base rate, demand rate and creation date) and
 * turns it back into an AuditUtility. Values arrive through SetSelectedUtility, for example from
 * the select-utility dialog's save handler. That dialog's view model is created and owned here.
 * Name and rate changes ask the parent view model to recheck validity, and the IDataErrorInfo
 * indexer validates those three properties one column at a time.
 */
using MahApps.Metro.Controls.Dialogs;
using Belranor.AirSuite.App.AirAudits.Dialogs;
using Belranor.AirSuite.App.ViewModel;
using Belranor.AirSuite.App.ViewModel.Interfaces;
using Belranor.AirSuite.Core;
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Core.Interfaces;
using Belranor.AirSuite.Core.LibraryModels;
using System;

using System.ComponentModel;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Command;

namespace Belranor.AirSuite.App.AirAudits.Controls
{
    public class AuditUtilityViewModel : ValidatedViewModel2, IDataErrorInfo
    {
        private readonly IParentViewModel _parentViewModel;

        private DateTime _dateCreated;

        private SelectUtilityViewModel _selectUtilityViewModel;

        /// <summary>
        /// Changing UtilityId triggers no parent revalidation; only the name and the two rates, the
        /// validated columns, do.
        /// </summary>
        private Guid _utilityId;
        private string _utilityName;
        private decimal _utilityBaseRate;
        private decimal _utilityDemandRate;

        public AuditUtilityViewModel(IParentViewModel parentViewModel)
        {
            SelectUtilityViewModel = new SelectUtilityViewModel();
            // The parent is assigned before the rates are set, because a rate setter that reports
            // a change calls _parentViewModel.UpdateIsValid().
            _parentViewModel = parentViewModel;

            // Both rates hold DefaultDecimal.UnsetValue until a utility is applied, and the
            // indexer judges that value like any other rate.
            UtilityBaseRate = DefaultDecimal.UnsetValue;
            UtilityDemandRate = DefaultDecimal.UnsetValue;
        }
        public SelectUtilityViewModel SelectUtilityViewModel
        {
            get => _selectUtilityViewModel;
            set => Set(ref _selectUtilityViewModel, value);
        }

        public Guid UtilityId
        {
            get => _utilityId;
            set => Set(ref _utilityId, value);
        }

        public string UtilityName
        {
            get => _utilityName;
            set
            {
                // Set reports whether the value actually changed, so assigning the same name again
                // skips the parent revalidation.
                if (Set(ref _utilityName, value))
                {
                    _parentViewModel.UpdateIsValid();
                }
            }
        }

        public decimal UtilityBaseRate
        {
            get => _utilityBaseRate;
            set
            {
                if (Set(ref _utilityBaseRate, value))
                {
                    _parentViewModel.UpdateIsValid();
                }
            }
        }

        public decimal UtilityDemandRate
        {
            get => _utilityDemandRate;
            set
            {
                if (Set(ref _utilityDemandRate, value))
                {
                    _parentViewModel.UpdateIsValid();
                }
            }
        }

        public void SetSelectedUtility(IUtility utility)
        {
            // A null utility leaves every field as it was.
            if (utility == null)
            {
                return;
            }

            // Each changed name or rate calls the parent's UpdateIsValid, so applying one utility
            // can trigger up to three revalidations.
            UtilityId = utility.Id;
            UtilityName = utility.Name;
            UtilityBaseRate = utility.BaseRate;
            UtilityDemandRate = utility.DemandRate;
            // DateCreated is kept only in a field, with no change notification, and GetUtility
            // returns it unchanged.
            _dateCreated = utility.DateCreated;
        }

        public RelayCommand<BaseMetroDialog> ShowDialogCommand
        {
            // A new RelayCommand is built on every read of this property; it forwards the dialog
            // to ShowDialogAsync.
            get { return new RelayCommand<BaseMetroDialog>(async dialog => { await ShowDialogAsync(dialog); }); }
        }

        public async Task LoadAsync()
        {
            // Only the dialog's view model is loaded; this object's own fields are not touched.
            await SelectUtilityViewModel.LoadAsync();
        }

        public AuditUtility GetUtility()
        {
            // Builds a fresh AuditUtility from the current values, so later edits here do not
            // alter the returned object.
            var utility = new AuditUtility()
            {
                Id = UtilityId,
                Name = UtilityName,
                BaseRate = UtilityBaseRate,
                DemandRate = UtilityDemandRate,
                DateCreated = _dateCreated
            };

            return utility;
        }

        /// <summary>
        /// Returns an error message for the named property or an empty string. Any name other than
        /// the three validated properties always yields empty.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                var result = string.Empty;
                switch (columnName)
                {
                    case nameof(UtilityName):
                        result = ValidateProperty(nameof(UtilityName), ValidateName, "Utility name is required.");
                        break;
                    case nameof(UtilityBaseRate):
                        // Each Validate helper returns true when the value breaks its rule. For
                        // example, a base rate of 0 makes ValidateBaseRate true, while a demand
                        // rate of 0 makes ValidateDemandRate false.
                        result = ValidateProperty(nameof(UtilityBaseRate), ValidateBaseRate, "Base rate must be greater than 0");
                        break;
                    case nameof(UtilityDemandRate):
                        result = ValidateProperty(nameof(UtilityDemandRate), ValidateDemandRate, "Demand rate must be greater than or equal to 0");
                        break;
                    default:
                        result = string.Empty;
                        break;
                }

                return result;
            }
        }

        private bool ValidateName()
        {
            // True for a null, empty or whitespace-only name, meaning invalid.
            return string.IsNullOrWhiteSpace(UtilityName);
        }

        private bool ValidateBaseRate()
        {
            return UtilityBaseRate <= 0;
        }

        private bool ValidateDemandRate()
        {
            return UtilityDemandRate < 0;
        }

        /// <summary>
        /// The object-level error is always null; errors are reported per property through the
        /// indexer.
        /// </summary>
        public string Error => null;

        public void UpdateIsValid()
        {
            // Forwards to the parent's UpdateIsValid, the same call the setters make when a value
            // changes.
            _parentViewModel.UpdateIsValid();
        }

    }
}
