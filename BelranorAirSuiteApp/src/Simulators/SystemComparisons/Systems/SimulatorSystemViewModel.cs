/*
 * Wraps one SimulatorSystem for editing by combining child view models for its summary, site,
 * utility, shifts, compressors and EEM list. SetSystem copies a stored system into these children
 * and chooses a shift view model from the system's audit flags. GetSystem writes the edited values
 * back into that same stored object, so SetSystem must run first. Each subscribed child's
 * InvalidPropertyCountChanged leads to UpdateIsValid, and a change in IsValid or IsOn raises
 * SystemChanged. The copy, remove, colour and base-system commands only raise events carrying this
 * view model, so the subscriber does the actual work.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using MahApps.Metro.Controls.Dialogs;
using Microsoft.Practices.ServiceLocation;
using Belranor.AirSuite.App.Simulators.SystemComparisons.Compressors;
using Belranor.AirSuite.App.Simulators.SystemComparisons.Eems;
using Belranor.AirSuite.App.Simulators.SystemComparisons.Shifts;
using Belranor.AirSuite.App.Simulators.SystemComparisons.Sites;
using Belranor.AirSuite.App.Simulators.SystemComparisons.Summaries;
using Belranor.AirSuite.App.Simulators.SystemComparisons.Utilities;
using Belranor.AirSuite.App.ViewModel.Interfaces;
using Belranor.AirSuite.Core.SimulatorModels.SystemComparisons;

namespace Belranor.AirSuite.App.Simulators.SystemComparisons.Systems
{
    using EventArgs = System.EventArgs;
    public class SimulatorSystemViewModel : ViewModelBase
    {
        /// <summary>
        /// Assigned only by SetSystem and updated in place by GetSystem.
        /// </summary>
        private SimulatorSystem _system;
        private IShiftViewModel _systemShiftViewModel;

        private bool _isValid;
        private string _shiftDataTypeMessage;
        private bool _isBaseSystem;
        private string _baseSystemLabel;
        private bool _isOn;
        private string _onOffLabel;
        private string _color;
        private int _index;

        public SimulatorSystemViewModel()
        {
            SystemSummaryViewModel = new SystemSummaryViewModel();
            // Every child except the summary comes from the service locator, so its lifetime and
            // sharing follow the locator's registrations.
            SystemSiteViewModel = ServiceLocator.Current.GetInstance<SystemSiteViewModel>();
            SystemUtilityViewModel = ServiceLocator.Current.GetInstance<SystemUtilityViewModel>();
            SystemCompressorViewModel = ServiceLocator.Current.GetInstance<SystemCompressorViewModel>();
            EemListViewModel = ServiceLocator.Current.GetInstance<EemListViewModel>();
            
            // The EEM list is not subscribed and plays no part in validity; the shift view model
            // is subscribed later in SetSystem, once it exists.
            SystemSummaryViewModel.InvalidPropertyCountChanged += ViewModelOnInvalidPropertyCountChanged;
            SystemSiteViewModel.InvalidPropertyCountChanged += ViewModelOnInvalidPropertyCountChanged;
            SystemUtilityViewModel.InvalidPropertyCountChanged += ViewModelOnInvalidPropertyCountChanged;
            SystemCompressorViewModel.InvalidPropertyCountChanged += ViewModelOnInvalidPropertyCountChanged;

            // Sequence mode changes in the summary go straight to the compressor view model
            // without passing through this class.
            SystemSummaryViewModel.SequenceModeChanged += SystemCompressorViewModel.SystemSummaryViewModelOnSequenceModeChanged;
        }

        public event EventHandler<SimulatorSystemViewModel> SystemChanged;
        public event EventHandler<SimulatorSystemViewModel> RemoveClicked;
        public event EventHandler<SimulatorSystemViewModel> CopyClicked;
        public event EventHandler<SimulatorSystemViewModel> ColorSelectorClicked;
        public event EventHandler ShowDialogClicked;
        public event EventHandler CloseDialogClicked;
        public event EventHandler<SimulatorSystemViewModel> BaseSystemToggled;

        public SystemSummaryViewModel SystemSummaryViewModel { get; set; }

        public SystemUtilityViewModel SystemUtilityViewModel { get; set; }

        public SystemSiteViewModel SystemSiteViewModel { get; set; }

        public IShiftViewModel SystemShiftViewModel
        {
            get => _systemShiftViewModel;
            set => Set(ref _systemShiftViewModel, value);
        }

        public SystemCompressorViewModel SystemCompressorViewModel { get; set; }

        public EemListViewModel EemListViewModel { get; set; }


        public bool IsValid
        {
            get => _isValid;
            set
            {
                // SystemChanged is raised only when validity flips, not on every recount.
                if (Set(ref _isValid, value))
                {
                    OnSystemChanged();
                }
            }
        }

        /// <summary>
        /// Starts from the summary's validity and clears it if any of the utility, site, shift or
        /// compressor view models is invalid, so one failing child makes the whole system invalid.
        /// SystemShiftViewModel is read without a null check, so this relies on SetSystem having
        /// assigned it.
        /// </summary>
        public bool UpdateIsValid()
        {
            var isValid = SystemSummaryViewModel.IsValid;

            if (!SystemUtilityViewModel.IsValid)
            {
                isValid = false;
            }

            if (!SystemSiteViewModel.IsValid)
            {
                isValid = false;
            }

            if (!SystemShiftViewModel.IsValid)
            {
                isValid = false;
            }

            if (!SystemCompressorViewModel.IsValid)
            {
                isValid = false;
            }

            IsValid = isValid;

            return IsValid;
        }

        public string ShiftDataTypeMessage
        {
            get => _shiftDataTypeMessage;
            private set => Set(ref _shiftDataTypeMessage, value);
        }

        /// <summary>
        /// A locked audit system takes priority over the type of shift view model; otherwise an
        /// audit shift view model means simulated data, and any other type means manual shifts.
        /// </summary>
        private void SetShiftDataTypeMessage()
        {
            if (IsLockedAuditSystem)
            {
                ShiftDataTypeMessage = "Using Audit Data";
                return;
            }
            
            if (SystemShiftViewModel is SystemShiftAuditViewModel)
            {
                ShiftDataTypeMessage = "Using Simulated Data";
            }
            else
            {
                ShiftDataTypeMessage = "Using Manual Shifts";
            }
        }

        public bool IsBaseSystem
        {
            get => _isBaseSystem;
            set
            {
                // Making a system the base also forces it on, because IsOn cannot hold false for a
                // base system.
                if (Set(ref _isBaseSystem, value))
                {
                    SetBaseSystemLabel();

                    EnureBaseIsOn();
                }
            }
        }

        private void EnureBaseIsOn()
        {
            if (IsBaseSystem)
            {
                IsOn = true;
            }
        }

        private void SetBaseSystemLabel()
        {
            BaseSystemLabel = IsBaseSystem ? "Base System" : "Comparison";
        }

        public string BaseSystemLabel
        {
            get => _baseSystemLabel;
            private set => Set(ref _baseSystemLabel, value);
        }

        public bool IsLockedAuditSystem { get; set; }

        public bool IsOn
        {
            get => _isOn;
            set
            {
                // The incoming value is ORed with IsBaseSystem: setting false on a base system
                // stores true, Set sees no change, and neither the label nor SystemChanged is
                // updated.
                if (Set(ref _isOn, value || IsBaseSystem))
                {
                    SetOnOffLabel();

                    OnSystemChanged();
                }
            }
        }

        private void SetOnOffLabel()
        {
            OnOffLabel = IsOn ? "On" : "Off";
        }

        public string OnOffLabel
        {
            get => _onOffLabel;
            private set => Set(ref _onOffLabel, value);
        }

        public string Color
        {
            get => _color;
            set => Set(ref _color, value);
        }

        public int Index
        {
            get => _index;
            set => Set(ref _index, value);
        }

        /// <summary>
        /// A new command is built on every read; it only raises BaseSystemToggled and leaves
        /// IsBaseSystem unchanged, so the subscriber decides what happens.
        /// </summary>
        public RelayCommand IsBaseSystemToggled => new RelayCommand(OnBaseSystemToggled);

        public RelayCommand CopySystemCommand => new RelayCommand(CopySystem);

        public RelayCommand ColorSelectorCommand => new RelayCommand(() => OnColorSelectorClicked(this));

        private void CopySystem()
        {
            OnCopyClicked(this);
        }

        public RelayCommand<BaseMetroDialog> RemoveSystemCommand =>
            new RelayCommand<BaseMetroDialog>(dialog => { RemoveSystem(); });

        private void RemoveSystem()
        {
            OnRemoveClicked(this);
        }

        public void SetSystem(SimulatorSystem system)
        {
            // A null system is ignored, and any earlier state stays in place.
            if (system == null) return;

            _system = system;

            Color = system.Color;
            Index = system.Index;

            // IsOn is applied before IsBaseSystem, so a base system stored as off is switched on
            // once IsBaseSystem becomes true.
            IsOn = system.IsOn;

            IsLockedAuditSystem = system.IsLockedAuditSystem;

            IsBaseSystem = system.IsBaseSystem;

            SystemSummaryViewModel.SetSummary(system);

            // Locked audit systems get the locked view, systems whose shift set uses audit data
            // get the audit view, and all others get manual shifts.
            if (system.IsLockedAuditSystem)
            {
                SystemShiftViewModel = new SystemShiftLockedViewModel();
            }
            else if (system.ShiftSet.IsUsingAuditData)
            {
                var viewModel = new SystemShiftAuditViewModel();
                // When audit shifts are unlocked, the audit view is replaced by a new manual one.
                // That view needs its own subscription, because the subscription below ran only
                // for the view model present at that time.
                viewModel.ShiftsUnlocked += (o, e) =>
                {
                    SystemShiftViewModel = new SystemShiftManualViewModel();
                    SystemShiftViewModel.InvalidPropertyCountChanged += ViewModelOnInvalidPropertyCountChanged;
                    
                    SetShiftDataTypeMessage();

                    UpdateIsValid();
                };

                SystemShiftViewModel = viewModel;
            }
            else
            {
                var viewModel = new SystemShiftManualViewModel();
                SystemShiftViewModel = viewModel;
            }

            // The chosen shift view model is subscribed before SetSelected loads it, so any
            // invalid-count changes raised while loading lead to a recount.
            SystemShiftViewModel.InvalidPropertyCountChanged += ViewModelOnInvalidPropertyCountChanged;

            SystemUtilityViewModel.SetSelectedUtility(system);
            SystemSiteViewModel.SetSelectedSite(system);
            SystemCompressorViewModel.SetSelectedCompressors(system);
            SystemShiftViewModel.SetSelected(system);
            EemListViewModel.SetSelected(system);

            // The labels are set again here because their setters update them only on a change; a
            // system that stays non-base or stays on would otherwise keep no label.
            SetShiftDataTypeMessage();
            SetBaseSystemLabel();
            SetOnOffLabel();

            // Validity is computed once every child holds the new system's values.
            UpdateIsValid();
        }

        public async Task InitializeAsync()
        {
            // New systems start switched on; the site, utility and compressor lists then load one
            // after another.
            IsOn = true;

            await SystemSiteViewModel.LoadAsync();
            await SystemUtilityViewModel.LoadAsync();
            await SystemCompressorViewModel.LoadAsync();
        }

        protected virtual void OnCopyClicked(SimulatorSystemViewModel e)
        {
            CopyClicked?.Invoke(this, e);
        }

        protected virtual void OnRemoveClicked(SimulatorSystemViewModel e)
        {
            RemoveClicked?.Invoke(this, e);
        }

        protected virtual void OnColorSelectorClicked(SimulatorSystemViewModel e)
        {
            ColorSelectorClicked?.Invoke(this, e);
        }

        protected virtual void OnShowDialogClicked()
        {
            ShowDialogClicked?.Invoke(this, EventArgs.Empty);
        }

        protected virtual void OnCloseDialogClicked()
        {
            CloseDialogClicked?.Invoke(this, EventArgs.Empty);
        }

        protected virtual void OnBaseSystemToggled()
        {
            // Passes this view model as both sender and argument, like the other system events.
            BaseSystemToggled?.Invoke(this, this);
        }

        public SimulatorSystem GetSystem()
        {
            // Fills the same SimulatorSystem that SetSystem received, so any other holder of that
            // instance sees the changes.
            _system.Color = Color;
            _system.Index = Index;
            _system.Name = SystemSummaryViewModel.SystemName;
            _system.Description = SystemSummaryViewModel.SystemDescription;
            _system.SequencingMode = SystemSummaryViewModel.SequenceMode;
            _system.SystemVolume = SystemSummaryViewModel.SystemVolume;
            _system.Utility = SystemUtilityViewModel.GetUtility();
            _system.Site = SystemSiteViewModel.GetSite();
            _system.ShiftSet = SystemShiftViewModel.GetShiftSet();
            // Compressors are rebuilt in the order of the compressor view model's list.
            _system.Compressors = SystemCompressorViewModel.Compressors.Select(x => x.GetCompressor()).ToList();
            _system.IsBaseSystem = IsBaseSystem;
            _system.IsOn = IsOn;

            // Indexes are rewritten to match list position; for example, three compressors become
            // 0, 1 and 2 whatever their earlier indexes were.
            for (var i = 0; i < _system.Compressors.Count; i++)
            {
                _system.Compressors[i].Index = i;
            }

            return _system;
        }

        #region Validation

        /// <summary>
        /// The reported count is ignored; every change triggers a full recount over all children.
        /// </summary>
        private void ViewModelOnInvalidPropertyCountChanged(object sender, int i)
        {
            UpdateIsValid();
        }

        protected virtual void OnSystemChanged()
        {
            SystemChanged?.Invoke(this, this);
        }

        #endregion
    }
}
