/*
 * Drives a compressor picker. The constructor resolves a CompressorListViewModel from the service
 * locator. LoadAsync or LoadWithoutDryersAsync fills that list, and the Select and Cancel commands
 * report the outcome through CompressorSelected or SelectionCancelled. Both load methods do their
 * work synchronously and then return an already completed task, so awaiting them adds no
 * asynchrony. Each command is created on first read and cached in its field.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System;
using System.Threading.Tasks;
using Microsoft.Practices.ServiceLocation;
using Belranor.AirSuite.App.Library.Compressors;
using Belranor.AirSuite.Core.LibraryModels;

namespace Belranor.AirSuite.App.AirAudits.Dialogs
{
    using EventArgs = System.EventArgs;
    /// <summary>
    /// Backs the library compressor picker dialog. The caller subscribes to CompressorSelected and
    /// SelectionCancelled before showing it.
    /// </summary>
    public class SelectCompressorViewModel : ViewModelBase
    {
        private CompressorListViewModel _compressorListViewModel;
        private RelayCommand _selectCommand;
        private RelayCommand _cancelCommand;

        public SelectCompressorViewModel()
        {
            CompressorListViewModel = ServiceLocator.Current.GetInstance<CompressorListViewModel>();
        }

        public event EventHandler<Compressor> CompressorSelected;
        public event EventHandler SelectionCancelled;

        public CompressorListViewModel CompressorListViewModel
        {
            get => _compressorListViewModel;
            set => Set(ref _compressorListViewModel, value);
        }

        public Task LoadAsync()
        {
            CompressorListViewModel.Load();
            return Task.CompletedTask;
        }

        public Task LoadWithoutDryersAsync()
        {
            CompressorListViewModel.LoadWithoutDryers();
            return Task.CompletedTask;
        }

        /// <summary>
        /// Passes the list's SelectedCompressor as read when the command executes. The command has
        /// no CanExecute, so it runs even with nothing selected. With no subscribers, the
        /// null-conditional invoke does nothing.
        /// </summary>
        public RelayCommand SelectCommand => _selectCommand ?? (_selectCommand = new RelayCommand(
            () => CompressorSelected?.Invoke(this, CompressorListViewModel.SelectedCompressor)));

        public RelayCommand CancelCommand => _cancelCommand ?? (_cancelCommand = new RelayCommand(
            () => SelectionCancelled?.Invoke(this, EventArgs.Empty)));
    }
}
