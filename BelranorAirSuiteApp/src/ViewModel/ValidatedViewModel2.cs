using GalaSoft.MvvmLight;
using MahApps.Metro.Controls.Dialogs;
using Microsoft.Practices.ServiceLocation;
using Belranor.AirSuite.App.AirAudits.Dialogs;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Belranor.AirSuite.App.ViewModel
{
    /// <summary>
    /// Base screen model that tracks which input fields are invalid and asks the user to confirm
    /// before leaving a page while HasUnsavedChanges is set.
    /// </summary>
    public abstract class ValidatedViewModel2 : ViewModelBase, IValidatedViewModel2
    {
        /// <summary>
        /// Holds each invalid property name at most once, so InvalidPropertyCount always equals the
        /// number of names in this set.
        /// </summary>
        private readonly HashSet<string> _invalidProperties;
        /// <summary>
        /// Resolved through the service locator, so ServiceLocator.SetLocatorProvider must run
        /// before any subclass is constructed.
        /// </summary>
        private readonly IDialogCoordinator _dialogCoordinator;

        // Fields
        private int _invalidPropertyCount;
        /// <summary>
        /// The dialog most recently shown by ShowDialogAsync, kept so CloseDialogAsync knows which
        /// dialog to hide.
        /// </summary>
        private BaseMetroDialog _activeDialog;

        // Sets up a new ValidatedViewModel
        public ValidatedViewModel2()
        {
            // inject required services
            _dialogCoordinator = ServiceLocator.Current.GetInstance<IDialogCoordinator>();
            // Names are compared with the default ordinal string comparer, so "Name" and "name"
            // count as two separate invalid fields.
            _invalidProperties = new HashSet<string>();
        }

        // Invalid Property Count
        public event EventHandler<int> InvalidPropertyCountChanged;

        /// <summary>
        /// The number of invalid properties in this view model.
        /// </summary>
        public int InvalidPropertyCount
        {
            get => _invalidPropertyCount;
            set
            {
                // only process when value changes
                if (!Set(ref _invalidPropertyCount, value)) return;

                // Listeners receive the new count. The event fires only on a real change because
                // the Set call above returns early when the value is unchanged.
                OnInvalidPropertyCountChanged();
                // IsValid is computed from the count, so bindings to it get no notice unless it is
                // raised here explicitly.
                RaisePropertyChanged(nameof(IsValid));
            }
        }

        /// <summary>
        /// Returns true when this view model is valid. It means that all properties contain valid values.
        /// </summary>
        public bool IsValid => InvalidPropertyCount <= 0;

        /// <summary>
        /// Override this to react to count changes. Calling the base implementation keeps
        /// InvalidPropertyCountChanged firing.
        /// </summary>
        protected virtual void OnInvalidPropertyCountChanged() => InvalidPropertyCountChanged?.Invoke(this, _invalidPropertyCount);

        // Validate Property
        protected string ValidateProperty(string propertyName, Func<bool> funcValidation, string invalidText)
        {
            // The delegate returns true when the value is invalid, not when it is valid. For
            // example, () => Age < 0 marks Age as invalid for negative ages.
            if (funcValidation())
            {
                //Validation failed => add this property to _invalidProperties
                AddInvalidProperty(propertyName);

                // Returned as the binding error text. An empty string on the valid path means
                // there is no error.
                return invalidText;
            }
            else
            {
                //Validation ok => remove this property from _invalidProperties
                RemoveInvalidProperty(propertyName);
            }

            return string.Empty;
        }

        // Add Invalid Property
        /// <summary>
        /// Adds an invalid property.
        /// </summary>
        /// <param name="propertyName">The name of the invalid property.</param>
        protected internal void AddInvalidProperty(string propertyName)
        {
            // Skipping duplicates stops the same field from raising the count twice. Without this,
            // one later removal would leave the model invalid.
            if (_invalidProperties.Contains(propertyName))
                return;

            _invalidProperties.Add(propertyName);
            // Goes through the property setter so that the change event and the IsValid
            // notification are raised.
            InvalidPropertyCount++;
        }

        // Remove Invalid Property
        /// <summary>
        /// Removes an invalid property.
        /// </summary>
        /// <param name="propertyName">The name of the property to remove.</param>
        protected internal void RemoveInvalidProperty(string propertyName)
        {
            // Removing a name that was never added leaves the count unchanged, so the count cannot
            // fall below the number of tracked names.
            if(!_invalidProperties.Contains(propertyName))
                return;

            _invalidProperties.Remove(propertyName);
            // With one invalid field, this takes the count from 1 to 0 and IsValid becomes true.
            InvalidPropertyCount--;
        }

        // Report Navigation Blocker?
        public bool HasUnsavedChanges { get; set; }

        /// <summary>
        /// A general boolean value whether leaving a page is confirmed or denied within a dialog 
        /// during a navigation.
        /// </summary>
        public bool IsLeavingConfirmed { get; set; }

        // Confirm Leaving Page
        /// <summary>
        /// 1. Checks whether this view model has unsaved changes.
        /// 2a. If it has, a dialog is being shown to ask the user whether or not she wants to leave that page.
        /// 2b. If it doesn't or the dialog was confirmed to leave the page returns true, else false.
        /// </summary>
        /// <returns>Returns true when navigation should continue, false if not.</returns>
        public virtual async Task<bool> ConfirmLeavingPageAsync()
        {
            // 1. Check whether this view model has unsaved changes
            if (!HasUnsavedChanges)
            {
                // 1b. No unsaved changes => navigation can continue
                return true;
            }

            // 2a.  => show a dialog {

            var dialog = new UnsavedChangesDialog();
            // A new view model is created on each call, so the handlers below never stack up
            // across repeated navigations.
            var vm = new UnsavedChangesViewModel();

            // call hide dialog to close it
            vm.Cancel += async (c, e) =>
            {
                // The flag is set before hiding. The awaiting method reads it only after the
                // dialog has unloaded, so the value is already in place.
                IsLeavingConfirmed = false; // this stops navigation
                await _dialogCoordinator.HideMetroDialogAsync(vm, dialog);
            };

            // call hide dialog to close and ConfirmNavigation method to navigate
            vm.Continue += async (c, e) =>
            {
                // Set before the hide starts. ConfirmLeavingPageAsync returns this value once the
                // unload completes.
                IsLeavingConfirmed = true;  // Do continue navigation
                await _dialogCoordinator.HideMetroDialogAsync(vm, dialog);
            };

            // The data context must be set before the dialog is shown so its buttons can bind to
            // Cancel and Continue.
            dialog.DataContext = vm;

            // show the dialog
            await ShowDialogAsync(dialog);
            // Another dialog is open, so this one was not shown and navigation does not continue.
            if (ActiveDialog != dialog) return false;
            // wait until the dialog is closed to proceed.
            await dialog.WaitUntilUnloadedAsync();
            // 2a. }

            // 2b. Return whatever flag is set within the dialog control to block or resume navigation 
            return IsLeavingConfirmed;
        }

        #region Dialog Management
        /// <summary>
        /// Raises PropertyChanged through Set, so the UI can bind to whichever dialog is currently
        /// active.
        /// </summary>
        public BaseMetroDialog ActiveDialog
        {
            get => _activeDialog;
            set => Set(ref _activeDialog, value);
        }

        // Show Dialog Async
        /// <summary>
        /// Shows a metro dialog as an overlay of the window.
        /// If there is another dialog opened it won't display another one.
        /// </summary>
        /// <param name="dialog">A dialog.</param>
        public async Task ShowDialogAsync(BaseMetroDialog dialog)
        {
            // Check whether a dialog is already shown
            if (await _dialogCoordinator.GetCurrentDialogAsync<BaseMetroDialog>(this) != null)
            {
                // anther dialog is shown => Can't show another one
                return;
            }

            // Only one dialog is shown at a time. The check above returns early if another dialog
            // is already open.
            // Assigned only when the dialog is shown, so CloseDialogAsync hides the open dialog.
            ActiveDialog = dialog;
            await _dialogCoordinator.ShowMetroDialogAsync(this, dialog);
        }

        // Close Dialog Async
        /// <summary>
        /// Closes the active dialog.
        /// </summary>
        public async Task CloseDialogAsync()
        {
            // Returns without doing anything when no dialog is active, so repeated calls cause no
            // harm.
            if (ActiveDialog == null) return;

            // ActiveDialog is cleared only after the hide completes. If the hide throws, the
            // reference is kept.
            await _dialogCoordinator.HideMetroDialogAsync(this, ActiveDialog);
            // Clearing this lets a later ShowDialogAsync call start fresh.
            ActiveDialog = null;
        }
        #endregion Dialog Management
    }
}
