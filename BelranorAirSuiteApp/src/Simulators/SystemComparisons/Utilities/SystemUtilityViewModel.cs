/*
 * Edits the utility tied to a simulator system: name, base rate and demand rate, plus a carried
 * creation date. Values arrive either from an existing system through SetSelectedUtility or from a
 * utility picked in a SelectUtilityDialog, which ChangeUtilityCommand shows through the MahApps
 * dialog coordinator. GetUtility packs the current values into a new SystemUtility. Opening the
 * dialog subscribes to the selection view model's confirm and cancel events, and whichever fires
 * detaches both before closing the dialog.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows;
using GalaSoft.MvvmLight.Command;
using MahApps.Metro.Controls.Dialogs;
using Belranor.AirSuite.App.AirAudits.Dialogs;
using Belranor.AirSuite.App.Simulators.Dialogs;
using Belranor.AirSuite.App.ViewModel;
using Belranor.AirSuite.Core;
using Belranor.AirSuite.Core.Interfaces;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Core.SimulatorModels.SystemComparisons;

namespace Belranor.AirSuite.App.Simulators.SystemComparisons.Utilities
{
    using EventArgs = System.EventArgs;
    public class SystemUtilityViewModel : ValidatedViewModel2, IDataErrorInfo
    {
        private readonly IDialogCoordinator _dialogCoordinator;
        /// <summary>
        /// Not bound or validated; taken from the last applied utility and only passed on by
        /// GetUtility.
        /// </summary>
        private DateTime _dateCreated;
        private Guid _utilityId;
        private string _utilityName;
        private decimal _utilityBaseRate;
        private decimal _utilityDemandRate;
        private RelayCommand _changeUtilityCommand;
        public SystemUtilityViewModel(IDialogCoordinator dialogCoordinator)
        {
            _dialogCoordinator = dialogCoordinator;
            // One selection view model is kept for this object's lifetime and reused each time the
            // dialog opens; LoadAsync forwards to its LoadAsync.
            SelectUtilityViewModel = new SelectUtilityViewModel();
            UtilityBaseRate = DefaultDecimal.UnsetValue;
            UtilityDemandRate = DefaultDecimal.UnsetValue;

        }
        public SelectUtilityViewModel SelectUtilityViewModel { get; set; }

        public bool IsLockedAuditSystem { get; set; }

        #region Public Properties
        public Guid UtilityId
        {
            get => _utilityId;
            set => Set(ref _utilityId, value);
        }

        public string UtilityName
        {
            get => _utilityName;
            set => Set(ref _utilityName, value);
        }

        public decimal UtilityBaseRate
        {
            get => _utilityBaseRate;
            set => Set(ref _utilityBaseRate, value);
        }

        public decimal UtilityDemandRate
        {
            get => _utilityDemandRate;
            set => Set(ref _utilityDemandRate, value);
        }
        #endregion

        /// <summary>
        /// Created on first read and cached, so every binding gets the same command instance.
        /// </summary>
        public RelayCommand ChangeUtilityCommand => _changeUtilityCommand ?? (_changeUtilityCommand = new RelayCommand(
            async () =>
            {
                await ChangeUtilityAsync();
            }));

        private async Task ChangeUtilityAsync()
        {
            // Attach event handlers to dialog
            SelectUtilityViewModel.SelectionConfirmed += SelectUtilityViewModelOnSelectionConfirmed;
            // Both handlers are attached before the dialog is shown so that a confirmation or
            // cancellation raised while it is open is heard; each handler detaches both again.
            SelectUtilityViewModel.SelectionCancelled += SelectUtilityViewModelOnSelectionCancelled;

            var dialog = new SelectUtilityDialog
            {
                DataContext = SelectUtilityViewModel,
            };

            // ShowDialogAsync records the dialog as ActiveDialog before the coordinator shows it
            // against this view model.
            await ShowDialogAsync(dialog);
        }

        /// <summary>
        /// async void because it is an event handler. It applies the chosen utility first, then
        /// detaches both handlers so a later opening does not run them twice, then closes the
        /// dialog.
        /// </summary>
        private async void SelectUtilityViewModelOnSelectionConfirmed(object sender, Utility utility)
        {
            // Set selected utility
            SetSelectedUtility(utility);

            // Unsubscribe events
            UnsubscribeToSelectionDialog();

            await CloseDialogAsync();
        }

        /// <summary>
        /// Cancelling leaves the current utility values untouched and only detaches the handlers
        /// and closes the dialog.
        /// </summary>
        private async void SelectUtilityViewModelOnSelectionCancelled(object sender, EventArgs eventArgs)
        {
            // Unsubscribe events
            UnsubscribeToSelectionDialog();

            await CloseDialogAsync();
        }

        private void UnsubscribeToSelectionDialog()
        {
            SelectUtilityViewModel.SelectionConfirmed -= SelectUtilityViewModelOnSelectionConfirmed;
            SelectUtilityViewModel.SelectionCancelled -= SelectUtilityViewModelOnSelectionCancelled;
        }

        public async Task ShowDialogAsync(CustomDialog dialog)
        {
            ActiveDialog = dialog;
            await _dialogCoordinator.ShowMetroDialogAsync(this, dialog);
        }

        public void SetSelectedUtility(ISimulatorSystem system)
        {
            // Returns without changing anything, IsLockedAuditSystem included, when the system or
            // its utility is null.
            if (system?.Utility == null) return;

            _utilityId = system.Id;

            // The explicit cast to IUtility makes overload resolution pick the private overload
            // instead of calling this one again.
            SetSelectedUtility((IUtility)system.Utility);

            IsLockedAuditSystem = system.IsLockedAuditSystem; 
        }

        /// <summary>
        /// Shared by the system overload and the dialog's confirm handler; each assignment goes
        /// through a notifying setter so bound fields refresh, while the creation date is kept
        /// privately.
        /// </summary>
        private void SetSelectedUtility(IUtility utility)
        {
            if (utility == null) return;

            UtilityId = utility.Id;
            UtilityName = utility.Name;
            UtilityBaseRate = utility.BaseRate;
            UtilityDemandRate = utility.DemandRate;

            _dateCreated = utility.DateCreated;
        }

        public async Task LoadAsync()
        {
            await SelectUtilityViewModel.LoadAsync();
        }

        /// <summary>
        /// Builds a new object on each call from the current values, including ones that fail
        /// validation; nothing here checks them.
        /// </summary>
        public SystemUtility GetUtility()
        {
            var utility = new SystemUtility
            {
                Id = _utilityId,
                Name = UtilityName,
                BaseRate = UtilityBaseRate,
                DemandRate = UtilityDemandRate,
                DateCreated = _dateCreated
            };

            return utility;
        }

        /// <summary>
        /// Name must not be blank, base rate must exceed 0, and demand rate may be 0 or more, so a
        /// base rate of 0 fails while a demand rate of 0 passes. Other properties return an empty
        /// string, meaning no error.
        /// </summary>
        public new string this[string columnName]
        {
            get
            {
                var errorMessage = string.Empty;

                switch (columnName)
                {
                    case nameof(UtilityName):
                        errorMessage = ValidateProperty(nameof(UtilityName),
                            ValidateName, "Utility name is required.");
                        break;
                    case nameof(UtilityBaseRate):
                        errorMessage = ValidateProperty(nameof(UtilityBaseRate),
                            ValidateBaseRate, "Base rate must be greater than 0");
                        break;
                    case nameof(UtilityDemandRate):
                        errorMessage = ValidateProperty(nameof(UtilityDemandRate),
                            ValidateDemandRate, "Demand rate must be greater than or equal to 0");
                        break;

                    default:
                        errorMessage = string.Empty;
                        break;
                }

                return errorMessage;
            }
        }

        /// <summary>
        /// Returns true when the name is invalid: null, empty or whitespace only.
        /// </summary>
        bool ValidateName()
        {
            return string.IsNullOrWhiteSpace(UtilityName);
        }

        private bool ValidateBaseRate()
        {
            return UtilityBaseRate <= 0;
        }

        private bool ValidateDemandRate()
        {
            // Unlike the base rate check, a demand rate of exactly 0 counts as valid.
            return UtilityDemandRate < 0;
        }

        public string Error => null;
    }
}
