/*
 * Keeps the ordered list of EEM view models for a system comparison, along with the commands that
 * add, copy and remove them. Adding appends an UndefinedTypeEemViewModel placeholder and listens
 * for its type choice. When a type string arrives, the placeholder is swapped in place for the
 * matching concrete view model. EemCount mirrors Measures.Count after each add, copy or remove,
 * and SetSelected copies the lock flag from the selected system.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Command;
using Belranor.AirSuite.App.ViewModel;
using ISimulatorSystem = Belranor.AirSuite.Core.SimulatorModels.SystemComparisons.ISimulatorSystem;

namespace Belranor.AirSuite.App.Simulators.SystemComparisons.Eems
{
    public class EemListViewModel : ValidatedViewModel2, IDataErrorInfo
    {
        private int _eemCount;
        private RelayCommand _addEemCommand;
        private RelayCommand<IEemViewModel> _copyEemCommand;
        private RelayCommand<IEemViewModel> _removeEemCommand;

        public EemListViewModel()
        {
            Measures = new ObservableCollection<IEemViewModel>();
        }

        public ObservableCollection<IEemViewModel> Measures { get; set; }

        public int EemCount
        {
            get
            {
                return _eemCount;
            }
            set
            {
                Set(ref _eemCount, value);
            }
        }

        public bool IsLockedAuditSystem { get; set; }

        /// <summary>
        /// Each command is built on first access and then cached, so bindings get the same instance
        /// every time.
        /// </summary>
        public RelayCommand AddEemCommand
        {
            get
            {
                return _addEemCommand ??
                       (_addEemCommand = new RelayCommand(async () => await AddEemAsync()));
            }
        }

        public RelayCommand<IEemViewModel> CopyEemCommand
        {
            get
            {
                return _copyEemCommand ??
                       (_copyEemCommand = new RelayCommand<IEemViewModel>(CopyEem));
            }
        }

        public RelayCommand<IEemViewModel> RemoveEemCommand
        {
            get
            {
                return _removeEemCommand ??
                       (_removeEemCommand = new RelayCommand<IEemViewModel>(RemoveEem));
            }
        }

        /// <summary>
        /// Only one untyped placeholder is allowed at a time, so adding while one exists does
        /// nothing. The method contains no await, so it finishes synchronously.
        /// </summary>
        private async Task AddEemAsync()
        {
            if (Measures.Any(x => x is UndefinedTypeEemViewModel))
                return;

            var eem = new UndefinedTypeEemViewModel();
            eem.EemTypeChanged += UndefinedOnEemTypeChanged;

            Measures.Add(eem);
            UpdateEemDetails();
        }

        private void UpdateEemDetails()
        {
            EemCount = Measures.Count;
        }

        /// <summary>
        /// Ignores sender and replaces the first UndefinedTypeEemViewModel in Measures at the same
        /// index, so the new measure keeps its position. For example, with [Leaks, New EEM],
        /// choosing "End Use" gives [Leaks, EndUse]. The count does not change, so EemCount is not
        /// updated.
        /// </summary>
        private void UndefinedOnEemTypeChanged(object sender, string type)
        {
            var index = Measures.First(x => x is UndefinedTypeEemViewModel);
            var eemIndex = Measures.IndexOf(index);

            Measures.Remove(index);

            // The strings must match the EemTypes list in UndefinedTypeEemViewModel exactly, and
            // all six of them are handled here.
            if (type == "Air Free Drains")
            {
                Measures.Insert(eemIndex, new AirFreeDrainsEemViewModel());
            }
            else if (type == "Leaks")
            {
                Measures.Insert(eemIndex, new LeaksEemViewModel());
            }
            else if (type == "System Demand")
            {
                Measures.Insert(eemIndex, new SystemDemandEemViewModel());
            }
            else if (type == "End Use")
            {
                Measures.Insert(eemIndex, new EndUseEemViewModel());
            }
            else if (type == "Flow Controller")
            {
                Measures.Insert(eemIndex, new FlowControllerEemViewModel());
            }
            else if (type == "Pressure Changes")
            {
                Measures.Insert(eemIndex, new PressureChangeEemViewModel());
            }
            else
            {
                // Any other string throws after the placeholder has already been removed from
                // Measures.
                throw new InvalidEnumArgumentException();
            }
        }

        /// <summary>
        /// The copy is appended at the end of the list, not next to the original. What it contains
        /// depends on that view model's Copy.
        /// </summary>
        private void CopyEem(IEemViewModel eem)
        {
            var eemCopy = eem.Copy();
            Measures.Add(eemCopy);
            UpdateEemDetails();
        }

        /// <summary>
        /// Removing an item that is not in the list leaves both Measures and EemCount unchanged.
        /// </summary>
        private void RemoveEem(IEemViewModel eem)
        {
            Measures.Remove(eem);
            UpdateEemDetails();
        }

        #region IDataErrorInfo

        /// <summary>
        /// No property of the list ever reports an error.
        /// </summary>
        public string this[string columnName] => string.Empty;
        public string Error => string.Empty;

        #endregion

        /// <summary>
        /// Copies only the lock flag; the measures themselves are not loaded from the system here.
        /// </summary>
        public void SetSelected(ISimulatorSystem system)
        {
            IsLockedAuditSystem = system.IsLockedAuditSystem;
        }
    }
}
