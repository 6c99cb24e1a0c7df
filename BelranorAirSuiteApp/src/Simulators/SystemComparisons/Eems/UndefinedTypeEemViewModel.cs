/*
 * Stands in for a new EEM whose type has not been chosen yet. It offers the six type names in
 * EemTypes, and setting EemType raises EemTypeChanged with the chosen string so that the owning
 * list can replace it with a concrete view model. It reports no validation errors.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Belranor.AirSuite.App.ViewModel;

namespace Belranor.AirSuite.App.Simulators.SystemComparisons.Eems
{
    public class UndefinedTypeEemViewModel : ValidatedViewModel2, IDataErrorInfo, IEemViewModel
    {
        private string _eemType;

        public UndefinedTypeEemViewModel()
        {
            EemTypes = new List<string>
                       {
                           "Leaks",
                           "System Demand",
                           "End Use",
                           "Air Free Drains",
                           "Flow Controller",
                           "Pressure Changes"
                       };
            // New measures start switched on.
            EemOnOffToggleViewModel = new EemOnOffToggleViewModel
                                      {
                                          IsOn = true
                                      };
        }

        public event EventHandler<string> EemTypeChanged;

        public EemOnOffToggleViewModel EemOnOffToggleViewModel { get; }

        /// <summary>
        /// Not set in the constructor, so it stays null until something assigns it.
        /// </summary>
        public EemCostViewModel EemCostViewModel
        {
            get; set;
        }

        public string DisplayName => "New EEM";

        /// <summary>
        /// Returns a blank placeholder. The type, cost and toggle state of this one are not carried
        /// over, and the new toggle starts on.
        /// </summary>
        public IEemViewModel Copy()
        {
            return new UndefinedTypeEemViewModel();
        }

        public IList<string> EemTypes { get; set; }
        public string EemType
        {
            get
            {
                return _eemType;
            }
            set
            {
                // Raises EemTypeChanged only when Set reports a change, so picking the same type
                // again does nothing.
                if (Set(ref _eemType, value))
                    OnEemTypeChanged();
            }
        }

        protected virtual void OnEemTypeChanged()
        {
            EemTypeChanged?.Invoke(this, EemType);
        }

        public string this[string columnName]
        {
            get
            {
                return String.Empty;
            }
        }

        /// <summary>
        /// Returns null, while the indexer returns an empty string; neither reports an error.
        /// </summary>
        public string Error
        {
            get
            {
                return null;
            }
        }
    }
}
