using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using MahApps.Metro.Controls.Dialogs;
using Microsoft.Practices.ServiceLocation;
using Belranor.AirSuite.App.AirAudits.Dialogs;
using Belranor.AirSuite.App.ViewModel;
using Belranor.AirSuite.App.ViewModel.Interfaces;
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Core.LibraryModels;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;

namespace Belranor.AirSuite.App.AirAudits.Controls
{
    /// <summary>
    /// Holds the audit's compressor list and drives the select and edit compressor dialogs through
    /// the parent audit view model.
    /// </summary>
    public class AuditCompressorViewModel : ValidatedViewModel, IDataErrorInfo
    {
        #region PRIVATE MEMBERS
        private readonly IAuditViewModel _parentViewModel;
        private EditAuditCompressorViewModel _editAuditCompressorViewModel;
        private SelectCompressorViewModel _selectCompressorViewModel;
        private ObservableCollection<AuditCompressor> _compressors;
        private RelayCommand _addCompressorCommand;
        private RelayCommand<AuditCompressor> _removeCompressorCommand;
        private RelayCommand<AuditCompressor> _editCompressorCommand;
        private RelayCommand _saveLibraryCompressorCommand;
        #endregion

        #region CONSTRUCTOR
        public AuditCompressorViewModel(IAuditViewModel parentViewModel)
        {
            // Both child view models come from the service locator, so their lifetime and sharing
            // depend on its registrations.
            SelectCompressorViewModel = ServiceLocator.Current.GetInstance<SelectCompressorViewModel>();
            EditAuditCompressorViewModel = ServiceLocator.Current.GetInstance<EditAuditCompressorViewModel>();
            _parentViewModel = parentViewModel;
            _compressors = new ObservableCollection<AuditCompressor>();
        }
        #endregion

        #region PROPERTIES
        /// <summary>
        /// View Model for Edit Audit Compressor Dialog
        /// </summary>
        public EditAuditCompressorViewModel EditAuditCompressorViewModel
        {
            get { return _editAuditCompressorViewModel; }
            set { Set(ref _editAuditCompressorViewModel, value); }
        }

        /// <summary>
        /// View Model for Select Compressor Dialog
        /// </summary>
        public SelectCompressorViewModel SelectCompressorViewModel
        {
            get { return _selectCompressorViewModel; }
            set { Set(ref _selectCompressorViewModel, value); }
        }

        /// <summary>
        /// Collection of unique Audit Compressors
        /// </summary>
        public ObservableCollection<AuditCompressor> Compressors
        {
            get { return _compressors; }
            set { Set(ref _compressors, value); }
        }
        #endregion

        #region COMMANDS
        /// <summary>
        /// Initializes view model with selected library compressor and opens the edit compressor dialog
        /// where user can edit compressor attributes
        /// </summary>
        public RelayCommand AddCompressorCommand
        {
            get
            {
                return _addCompressorCommand ?? (_addCompressorCommand = new RelayCommand(async () =>
                {
                    await AddCompressorAsync();
                }));
            }
        }

        /// <summary>
        /// Opens the Select Compressor dialog and subscribes to the cancel and select events
        /// </summary>
        /// <returns></returns>
        private async Task AddCompressorAsync()
        {
            // Handlers are added on every add request and removed in both select and cancel paths;
            // skipping the removal would fire them again on the next add.
            SelectCompressorViewModel.SelectionCancelled += SelectCompressorViewModelOnSelectionCancelled;
            SelectCompressorViewModel.CompressorSelected += SelectCompressorViewModelOnCompressorSelected;
            await ShowSelectCompressorDialogAsync();
        }

        /// <summary>
        /// Opens the Edit Compressor Dialog with the selected compressor and chosen data file from the
        /// select compressor dialog.
        /// </summary>
        /// <param name="compressor"></param>
        private async void SelectCompressorViewModelOnCompressorSelected(object sender, Compressor compressor)
        {
            // Unsubscribes before awaiting so a second event during the close cannot start another
            // edit.
            UnsubscribeToCompressorSelection();
            await CloseDialogAsync();
            await EditSelectedLibraryCompressor(compressor);
        }

        /// <summary>
        /// Closes the select compressor dialog and unsubscribes to the select/cancel events
        /// </summary>
        private async void SelectCompressorViewModelOnSelectionCancelled(object sender, System.EventArgs eventArgs)
        {
            UnsubscribeToCompressorSelection();
            await CloseDialogAsync();
        }

        /// <summary>
        /// Unsubscribes to both the select and cancel events
        /// </summary>
        private void UnsubscribeToCompressorSelection()
        {
            SelectCompressorViewModel.SelectionCancelled -= SelectCompressorViewModelOnSelectionCancelled;
            SelectCompressorViewModel.CompressorSelected -= SelectCompressorViewModelOnCompressorSelected;
        }

        /// <summary>
        /// Shows the select compressor dialog
        /// </summary>
        public async Task ShowSelectCompressorDialogAsync()
        {
            var dialog = new SelectCompressorDialog
            {
                DataContext = SelectCompressorViewModel
            };

            await _parentViewModel.ShowDialogAsync(dialog);
        }

        /// <summary>
        /// Sends a selected library compressor to the edit audit compressor view model,
        /// passes data file collection from the Parent AuditViewModel.
        /// </summary>
        /// <param name="compressor"></param>
        public async Task EditSelectedLibraryCompressor(Compressor compressor)
        {
            // A null selection ends the flow after the select dialog is already closed.
            if (compressor == null)
            {
                return;
            }

            await CloseDialogAsync();

            // Compressor is set before data files here, but after them in EditSelectedCompressor;
            // changing either order could change the edit view model's state.
            EditAuditCompressorViewModel.SetCompressor(compressor);
            EditAuditCompressorViewModel.SetDataFiles(_parentViewModel.GetDataFiles());
            // EditDialog is set by the control on load; it is null until then.
            EditDialog.DataContext = EditAuditCompressorViewModel;

            await _parentViewModel.ShowDialogAsync(EditDialog);
        }

        /// <summary>
        /// Sends an audit compressor to the edit audit compressor view model,
        /// passes data file collection from the Parent AuditViewModel.
        /// </summary>
        /// <param name="compressor"></param>
        public async Task EditSelectedCompressor(AuditCompressor compressor)
        {
            if (compressor == null)
            {
                return;
            }

            EditAuditCompressorViewModel.SetDataFiles(_parentViewModel.GetDataFiles());
            EditAuditCompressorViewModel.SetCompressor(compressor);
            EditDialog.DataContext = EditAuditCompressorViewModel;

            await _parentViewModel.ShowDialogAsync(EditDialog);
        }

        /// <summary>
        /// Removes a compressor from the list of compressors
        /// </summary>
        /// <value>
        /// The remove compressor command.
        /// </value>
        public RelayCommand<AuditCompressor> RemoveCompressorCommand
        {
            get
            {
                return _removeCompressorCommand ??
                       (_removeCompressorCommand = new RelayCommand<AuditCompressor>(RemoveCompressor));
            }
        }

        /// <summary>
        /// Removes a compressor from the list of compressors
        /// </summary>
        /// <param name="compressor"></param>
        public void RemoveCompressor(AuditCompressor compressor)
        {
            Compressors.Remove(compressor);
            RaisePropertyChanged(nameof(Compressors));
        }

        /// <summary>
        /// Edits a compressor from the list of compressors
        /// </summary>
        /// <value>
        /// The edit compressor command.
        /// </value>
        public RelayCommand<AuditCompressor> EditCompressorCommand
        {
            get
            {
                return _editCompressorCommand ??
                       (_editCompressorCommand = new RelayCommand<AuditCompressor>(async compressor =>
                       {
                           var dataFiles = _parentViewModel.GetDataFiles().OfType<AuditDataFile>();
                           // Editing is skipped when the parent has no AuditDataFile entries,
                           // since the edit dialog works against a data file.
                           if (!dataFiles.Any())
                           {
                               return;
                           }

                           await EditSelectedCompressor(compressor);
                       }));
            }
        }

        /// <summary>
        /// Updates the compressor based on the edit dialog using equality to
        /// determine the index of the compressor. Then raise property changed.
        /// </summary>
        public async Task SetSelectedCompressor()
        {
            var compressor = EditAuditCompressorViewModel.GetAuditCompressor();

            // IndexOf relies on AuditCompressor equality: an equal compressor is replaced in
            // place, keeping its position, otherwise it is appended.
            var index = Compressors.IndexOf(compressor);
            if (index == -1)
            {
                Compressors.Add(compressor);
            }
            else
            {
                Compressors.RemoveAt(index);
                Compressors.Insert(index, compressor);
            }

            await CloseDialogAsync();

            // Reloads the library list after a save so the select dialog shows current data.
            await SelectCompressorViewModel.LoadAsync();

            RaisePropertyChanged(nameof(Compressors));

            // The parent's overall validity depends on the compressor list, so it is refreshed
            // after each change.
            _parentViewModel.UpdateIsValid();
        }

        /// <summary>
        /// Closes the edit dialog
        /// </summary>
        public RelayCommand SaveLibraryCompressorCommand
        {
            get
            {
                return _saveLibraryCompressorCommand ?? (_saveLibraryCompressorCommand = new RelayCommand( async () =>
                       {
                           await CloseDialogAsync();
                       }));
            }
        }

        /// <summary>
        /// Sends a base metro dialog to the parents view model to open one of the dialogs.
        /// </summary>
        /// <returns></returns>
        public RelayCommand<BaseMetroDialog> ShowDialogCommand => new RelayCommand<BaseMetroDialog>(async dialog =>
        {
            await _parentViewModel.ShowDialogAsync(dialog);
        });
        #endregion

        #region DIALOGS
        /// <summary>
        /// Custom Dialog for editing a <code>AuditCompressor</code> passed in from a user control.
        /// </summary>
        public CustomDialog EditDialog { get; set; }

        /// <summary>
        /// Closes the views dialog via the parent view model.
        /// </summary>
        public async Task CloseDialogAsync()
        {
            await _parentViewModel.CloseDialogAsync();
        }
        #endregion

        /*
        *Get all data file before editing audit compressor
        */
        /// <summary>
        /// Get all data file before editing audit compressor
        /// </summary>
        public async Task LoadAsync()
        {
            //get all library compressors
            await SelectCompressorViewModel.LoadWithoutDryersAsync();

            //get all the attributes (data file, efficiency model, gas availability model)
            await EditAuditCompressorViewModel.PopulateInitialListsAsync();
        }

        /// <summary>
        /// Gets a list of unique Audit Compressors
        /// </summary>
        public System.Collections.Generic.IList<AuditCompressor> GetCompressors()
        {
            return Compressors.ToList();
        }

        /// <summary>
        /// Sets the selected compressors and raises property changed. Used when initializing audit comp view model
        /// </summary>
        /// <param name="compressors"></param>
        public void SetSelectedCompressors(System.Collections.Generic.IEnumerable<AuditCompressor> compressors)
        {
            // Orders by Index, then by DateCreated for equal indices, so saved order is restored.
            Compressors = new ObservableCollection<AuditCompressor>(compressors.OrderBy(x => x.Index)
                .ThenBy(y => y.DateCreated));
            RaisePropertyChanged(nameof(Compressors));
        }

        /// <summary>Gets the error message for the property with the given name.</summary>
        public string this[string columnName]
        {
            get
            {
                var result = string.Empty;

                if (columnName == nameof(Compressors))
                {
                    // An empty list is the only error reported; any other column gives an empty
                    // string.
                    result = !Compressors.Any() ? "At least one compressor is required." : string.Empty;
                    return result;
                }
                
               result = string.Empty;

                return result;
            }
        }

        /// <summary>Gets an error message indicating what is wrong with this object.</summary>
        /// <returns>An error message indicating what is wrong with this object. The default is an empty string ("").</returns>
        public string Error => null;
    }
}
