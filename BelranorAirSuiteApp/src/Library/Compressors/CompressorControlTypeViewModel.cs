/*
 * Holds the control-type settings of a compressor being edited: the pick list of control types,
 * the chosen one, three part-load power values and flags for which curve the compressor uses. A
 * PopulateControlTypes overload must run first, because it keeps the full list that ChangeType and
 * SetControlType later filter by compressor type Id into the name-sorted ControlTypes.
 * PopulateCompressorInfo copies values in from an ICompressor, and UpdateEntity writes the power
 * values back. ChangeControlTypeView turns the power fields on or off by the chosen control type's
 * name and resets the hidden ones, and the IDataErrorInfo indexer requires a control type.
 */
using GalaSoft.MvvmLight;
using Belranor.AirSuite.App.ViewModel;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Core.LibraryModels.Interfaces;
using Belranor.AirSuite.Service.Services.Interfaces;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;

namespace Belranor.AirSuite.App.Library.Compressors
{
    public class CompressorControlTypeViewModel : ValidatedViewModel, IDataErrorInfo
    {
        private Core.LibraryModels.Interfaces.ICompressor _compressor;
        private readonly ICompressorService _compressorService;
        /// <summary>
        /// Full list as last loaded; ControlTypes is only a filtered, sorted view of it, so each
        /// refilter starts from here. Null until a PopulateControlTypes call assigns it.
        /// </summary>
        private IEnumerable<CompressorControlType> _unfilteredControlTypes;
        private CompressorControlType _controlType;
        private decimal _powerAt25Percent;
        private decimal _powerAt50Percent;
        private decimal _powerAt75Percent;
        private bool _showPowerAtPercentFeatures;
        private bool _showAllPowerAtPercentFields;
        private bool _hasCagiCurve;
        private bool _hasCustomCurve;
        private bool _useCagiCurve;
        private bool _useGenericCurve;
        private bool _useCustomCurve;
        private ObservableCollection<CompressorControlType> _controlTypes;

        public CompressorControlTypeViewModel(ICompressorService compressorService)
        {
            _compressorService = compressorService;
        }

        /// <summary>
        /// Raised only when the setter gets a value that differs from the current one, with null
        /// event args.
        /// </summary>
        public EventHandler ControlTypeChanged { get; set; }

        public CompressorControlType ControlType
        {
            get { return _controlType; }
            set
            {
                if (Set(ref _controlType, value))
                {
                    ControlTypeChanged?.Invoke(this, null);
                }
            }
        }

        public decimal PowerAt25Percent
        {
            get { return _powerAt25Percent; }
            set { Set(ref _powerAt25Percent, value); }
        }

        public decimal PowerAt50Percent
        {
            get { return _powerAt50Percent; }
            set { Set(ref _powerAt50Percent, value); }
        }

        public decimal PowerAt75Percent
        {
            get { return _powerAt75Percent; }
            set { Set(ref _powerAt75Percent, value); }
        }

        /// <summary>
        /// True for both the three- and five-step types, while ShowAllPowerAtPercentFields is true
        /// only for five-step.
        /// </summary>
        public bool ShowPowerAtPercentFields
        {
            get { return _showPowerAtPercentFeatures; }
            set { Set(ref _showPowerAtPercentFeatures, value); }
        }

        public bool ShowAllPowerAtPercentFields
        {
            get { return _showAllPowerAtPercentFields; }
            set { Set(ref _showAllPowerAtPercentFields, value); }
        }

        public bool HasCagiCurve
        {
            get { return _hasCagiCurve; }
            set { Set(ref _hasCagiCurve, value); }
        }

        public bool HasCustomCurve
        {
            get { return _hasCustomCurve; }
            set { Set(ref _hasCustomCurve, value); }
        }

        public bool UseCagiCurve
        {
            get { return _useCagiCurve; }
            set { Set(ref _useCagiCurve, value); }
        }

        public bool UseGenericCurve
        {
            get { return _useGenericCurve; }
            set { Set(ref _useGenericCurve, value); }
        }

        public bool UseCustomCurve
        {
            get { return _useCustomCurve; }
            set { Set(ref _useCustomCurve, value); }
        }

        public ObservableCollection<CompressorControlType> ControlTypes
        {
            get { return _controlTypes; }
            set { Set(ref _controlTypes, value); }
        }

        /// <summary>
        /// Loads control types from the service and adds the entries needed for type Id 100 before
        /// storing and sorting them.
        /// </summary>
        public async Task PopulateControlTypes()
        {
            try
            {
                var controlTypes = (await _compressorService.GetControlTypes()).ToList();
                // Adds type Id 100 to the "Variable Speed Drive" entry so it stays in the list
                // when the dryer type (Id 100) is picked. If the service returns no entry with
                // that name, nothing is added.
                controlTypes.FirstOrDefault(x => x.Name == "Variable Speed Drive")?.Types.Add(new CompressorType { Id = 100 });
                // Cycling (102) and Non-Cycling (103) list only type Id 100, so ChangeType shows
                // them only when that type is chosen and hides them for every other type.
                controlTypes.Add(new CompressorControlType { Id = 102, Name = "Cycling", Types = new List<CompressorType> { new CompressorType { Id = 100 } } });
                controlTypes.Add(new CompressorControlType { Id = 103, Name = "Non-Cycling", Types = new List<CompressorType> { new CompressorType { Id = 100 } } });
                _unfilteredControlTypes = controlTypes;
                this.ControlTypes = new ObservableCollection<CompressorControlType>(_unfilteredControlTypes.OrderBy(c => c.Name));
            }
            catch (Exception)
            {
                // On failure a list loaded earlier is kept; only when nothing was loaded before
                // are both lists set to empty, so later ChangeType calls find a list to filter.
                if (_unfilteredControlTypes == null)
                {
                    _unfilteredControlTypes = new List<CompressorControlType>();
                    this.ControlTypes = new ObservableCollection<CompressorControlType>();
                }
            }
        }

        /// <summary>
        /// Uses the given list as is, without the added dryer entries; the enumerable itself is
        /// stored and enumerated again by each ChangeType call. Any exception here is swallowed.
        /// </summary>
        public void PopulateControlTypes(IEnumerable<CompressorControlType> controlTypes)
        {
            try
            {
                _unfilteredControlTypes = controlTypes;
                this.ControlTypes = new ObservableCollection<CompressorControlType>(_unfilteredControlTypes.OrderBy(c => c.Name));
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Throws if ControlType is null. The flags are set for the chosen type and turned off for
        /// the fields it does not use.
        /// </summary>
        public void ChangeControlTypeView()
        {
            switch (ControlType.Name)
            {
                case "Three Step":
                    ShowPowerAtPercentFields = true;
                    ShowAllPowerAtPercentFields = false;
                    break;
                case "Five Step":
                    ShowPowerAtPercentFields = ShowAllPowerAtPercentFields = true;
                    break;
                default:
                    ShowPowerAtPercentFields = ShowAllPowerAtPercentFields = false;
                    break;
            }
            // Example: "Three Step" keeps PowerAt50Percent as entered and resets the 25 and 75
            // values to 25 and 80; "Five Step" resets nothing; any other name resets all three to
            // 25, 55 and 80.
            ClearNonUsedFields();
        }

        public void ClearNonUsedFields()
        {
            // The 25 and 75 values are shown only when both flags are true, so either flag being
            // off resets them.
            if (!ShowAllPowerAtPercentFields || !ShowPowerAtPercentFields)
            {
                PowerAt25Percent = 25m;
                PowerAt75Percent = 80m;
            }
            if (!ShowPowerAtPercentFields)
            {
                PowerAt50Percent = 55m;
            }
        }

        /// <summary>
        /// The compressor, its CompressorSpecs and its Measurements are used without null checks.
        /// </summary>
        public void PopulateCompressorInfo(Core.LibraryModels.Interfaces.ICompressor selectedCompressor)
        {
            _compressor = selectedCompressor;
            PowerAt25Percent = selectedCompressor.CompressorSpecs.PowerAt25Capacity;
            PowerAt50Percent = selectedCompressor.CompressorSpecs.PowerAt50Capacity;
            PowerAt75Percent = selectedCompressor.CompressorSpecs.PowerAt75Capacity;
            HasCagiCurve = selectedCompressor.HasCagiCurve;
            // Must follow the HasCagiCurve assignment, because SetCurves reads that property to
            // decide HasCustomCurve.
            SetCurves(selectedCompressor);
            UseCagiCurve = selectedCompressor.UseCagiCurve;
            UseGenericCurve = selectedCompressor.UseGenericCurve;
            UseCustomCurve = selectedCompressor.UseCustomCurve;
        }

        /// <summary>
        /// Writes back only the three power values; the control type and curve flags are not copied
        /// to the compressor here.
        /// </summary>
        public void UpdateEntity(Core.LibraryModels.Interfaces.ICompressor selectedCompressor)
        {
            selectedCompressor.CompressorSpecs.PowerAt25Capacity = PowerAt25Percent;
            selectedCompressor.CompressorSpecs.PowerAt50Capacity = PowerAt50Percent;
            selectedCompressor.CompressorSpecs.PowerAt75Capacity = PowerAt75Percent;
        }

        /// <summary>
        /// Keeps each control type whose Types list holds an entry with the same Id as the given
        /// type, matching by Id only. Needs a loaded list and a non-null type.
        /// </summary>
        public void ChangeType(CompressorType type)
        {
            var list = _unfilteredControlTypes.Where(c => c.Types.Any(t => t.Id.Equals(type.Id))).ToList();
            // Replacing ControlTypes leaves ControlType as it was, even if that entry is no longer
            // in the new list; SetControlType reselects after filtering.
            ControlTypes = new ObservableCollection<CompressorControlType>(list.OrderBy(c => c.Name));
        }

        /// <summary>
        /// The list is refiltered for the new type before the name is looked up in it. A name that
        /// is not in that list leaves ControlType null.
        /// </summary>
        public void SetControlType(string controlType, CompressorType type)
        {
            ChangeType(type);
            ControlType = ControlTypes.FirstOrDefault(x => x.Name == controlType);
        }

        /// <summary>
        /// For example, no CAGI curve and two measurements gives true; a CAGI curve gives false
        /// whatever the measurements.
        /// </summary>
        public void SetCurves(Core.LibraryModels.Interfaces.ICompressor selectedCompressor)
        {
            HasCustomCurve = !HasCagiCurve && selectedCompressor.Measurements.Any();
        }

        public string Error
        {
            get { return null; }
        }

        /// <summary>
        /// Only ControlType is checked: a null ControlType or one with an empty name fails, and
        /// every other property name returns an empty string, which means valid.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                var result = string.Empty;

                switch (columnName)
                {
                    case "ControlType":
                        if (string.IsNullOrEmpty(ControlType?.Name))
                        {
                            result = "Control type is required.";
                        }
                        break;
                    default:
                        result = string.Empty;
                        break;
                }

                return result;
            }
        }
    }
}
