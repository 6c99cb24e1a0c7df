/*
 * Holds a simulator system's editable summary for binding: name, description, volume and sequence
 * mode. SetSummary copies these from an ISimulatorSystem through the notifying setters. A change
 * of sequence mode, whether made by the user or loaded, raises SequenceModeChanged with the new
 * mode. IDataErrorInfo validation reports a blank name or a volume of zero or less, and reports no
 * error for any other property.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Belranor.AirSuite.App.ViewModel;
using Belranor.AirSuite.Core;
using Belranor.AirSuite.Core.Enums;
using Belranor.AirSuite.Core.SimulatorModels.SystemComparisons;
// ReSharper disable ExplicitCallerInfoArgument

namespace Belranor.AirSuite.App.Simulators.SystemComparisons.Summaries
{
    public class SystemSummaryViewModel : ValidatedViewModel2, IDataErrorInfo
    {
        #region Data Member Variables
        private string _systemName;
        private string _systemDescription;
        private decimal _systemVolume;
        private string _sequenceMode;
        #endregion

        #region Constructor
        public SystemSummaryViewModel()
        {
            // The three choices offered for sequencing; the setter does not check membership, so
            // SetSummary can still assign a mode outside this list.
            SequenceModes = new List<string>
            {
                "Machine Order",
                "Load Share",
                "Selected Trim"
            };

            // Goes through the setter and so raises SequenceModeChanged, but no handler can be
            // subscribed during construction, so the null-conditional invoke does nothing.
            SequenceMode = SequenceModes.First();
            SystemVolume = DefaultDecimal.UnsetValue;
        }
        #endregion

        #region Public Proeprties

        public bool IsLockedAuditSystem { get; set; }

        public string SystemName
        {
            get => _systemName;
            set => Set(ref _systemName, value);
        }

        public string SystemDescription
        {
            get => _systemDescription;
            set => Set(ref _systemDescription, value);
        }

        public decimal SystemVolume
        {
            get => _systemVolume;
            set => Set(ref _systemVolume, value);
        }


        public IList<string> SequenceModes { get; set; }

        public string SequenceMode
        {
            get => _sequenceMode;
            set
            {
                // Set returns true only when the value actually differs, so assigning "Load Share"
                // over "Load Share" raises no SequenceModeChanged.
                if (Set(ref _sequenceMode, value))
                {
                    OnSequenceModeChanged();
                }
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// A null system throws NullReferenceException at the first read; IsLockedAuditSystem is
        /// assigned last and, being a plain auto-property, raises no change notification.
        /// </summary>
        public void SetSummary(ISimulatorSystem system)
        {
            SystemName = system.Name;
            SystemDescription = system.Description;
            SystemVolume = system.SystemVolume;
            SequenceMode = system.SequencingMode;
            IsLockedAuditSystem = system.IsLockedAuditSystem;
        }
        #endregion

        #region Events
        public event EventHandler<string> SequenceModeChanged;

        protected virtual void OnSequenceModeChanged()
        {
            SequenceModeChanged?.Invoke(this, SequenceMode);
        }
        #endregion

        #region Validation

        public new string this[string columnName]
        {
            get
            {
                string errorMessage;

                switch (columnName)
                {
                    case nameof(SystemName):
                        errorMessage = ValidateProperty(nameof(SystemName),
                            ValidateSystemName, "System name is required.");
                        break;

                    case nameof(SystemVolume):
                        errorMessage = ValidateProperty(nameof(SystemVolume),
                            ValidateStorageCapacity, "Capacity must be greater than 0");
                        break;

                    default:
                        errorMessage = string.Empty;
                        break;
                }

                return errorMessage;
            }
        }

        /// <summary>
        /// Returns true for an invalid name: null, empty or whitespace only, so "  " fails while
        /// "A" passes.
        /// </summary>
        private bool ValidateSystemName()
        {
            return string.IsNullOrWhiteSpace(SystemName);
        }

        /// <summary>
        /// True means invalid: a volume of 0 fails, 0.5 passes.
        /// </summary>
        private bool ValidateStorageCapacity()
        {
            return SystemVolume <= Decimal.Zero;
        }

        public string Error => null;
        #endregion
    }
}
