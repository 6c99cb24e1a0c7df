/*
 * Holds the version name shown for a simulator and owns the SelectVersionViewModel that backs the
 * version selection dialog. Showing and closing dialogs are handed to the parent
 * SimulatorsViewModel given at construction. HasVersion is kept in step by the VersionName setter,
 * so the name should be changed through that property.
 */
using System.Threading.Tasks;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using MahApps.Metro.Controls.Dialogs;
using Belranor.AirSuite.App.Simulators.Dialogs;

namespace Belranor.AirSuite.App.Simulators.Controls.Main
{
    public class SimulatorVersionViewModel : ViewModelBase
    {
        private readonly SimulatorsViewModel _parentViewModel;

        public SimulatorVersionViewModel(SimulatorsViewModel parentViewModel)
        {
            SelectVersionViewModel = new SelectVersionViewModel();
            _parentViewModel = parentViewModel;
        }

        private SelectVersionViewModel _selectVersionViewModel;
        public SelectVersionViewModel SelectVersionViewModel
        {
            get => _selectVersionViewModel;
            set => Set(ref _selectVersionViewModel, value);
        }

        private bool _hasVersion;
        public bool HasVersion
        {
            get => _hasVersion;
            set => Set(ref _hasVersion, value);
        }

        private string _versionName;
        public string VersionName
        {
            get => _versionName;
            set
            {
                // Set returns true only on a real change, so HasVersion is recalculated only then.
                // Null or empty gives false.
                if (Set(ref _versionName, value))
                {
                    // HasVersion follows the name whenever the name changes.
                    HasVersion = !string.IsNullOrEmpty(_versionName);
                }
            }
        }

        public void SetVersion(string siteName)
        {
            VersionName = siteName;
        }

        public async Task LoadAsync()
        {
            // Loading only forwards to the child selection view model.
            await SelectVersionViewModel.LoadAsync();
        }

        /// <summary>
        /// A new RelayCommand is built on every read of this property, unlike the cached commands
        /// used in the other view models.
        /// </summary>
        public RelayCommand<BaseMetroDialog> ShowDialogCommand => new RelayCommand<BaseMetroDialog>(async dialog => await _parentViewModel.ShowDialogAsync(dialog));
        public async Task CloseDialogAsync() => await _parentViewModel.CloseDialogAsync();
    }
}
