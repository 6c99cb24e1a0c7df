/*
 * Backs a filterable, sortable list of compressors. Load pulls rows from the injected cache and
 * keeps a full copy sorted by model number. It gathers the distinct values of seven columns into
 * sets and builds dropdown lists from them, each headed by a placeholder string that means no
 * filter. A change to the search text or to any dropdown selection runs Filter, which chains the
 * search and seven column filters over the full copy, reconciles the displayed Compressors list
 * with the result and reapplies the active sort; a changed dropdown selection then also narrows
 * the other six dropdowns to values still present in the displayed rows. The three nullable sort
 * flags are kept exclusive: a change to one clears the other two, and ApplySort reads whichever is
 * set.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using GalaSoft.MvvmLight.Command;
using Belranor.AirSuite.App.ViewModel;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Service.Compressors;

namespace Belranor.AirSuite.App.Library.Compressors
{
    using EventArgs = System.EventArgs;
    /// <summary>
    /// Implements IDataErrorInfo so a bound view can ask for validation of SelectedCompressor;
    /// property changes go through Set and RaisePropertyChanged from the base class, and the
    /// setters below act only when Set reports a change.
    /// </summary>
    public class CompressorListViewModel : ValidatedViewModel2, IDataErrorInfo
    {
        /// <summary>
        /// Supplies rows to Load and signals changes through CacheModified, which triggers a full
        /// reload.
        /// </summary>
        private readonly ILibraryCompressorCache _cache;
        /// <summary>
        /// Full row set from the last Load, sorted by model number; every Filter run starts from
        /// it, and while it is null Filter returns without doing anything.
        /// </summary>
        private IList<Compressor> _unfilteredCompressors;

        /// <summary>
        /// Free-text search, matched case-insensitively against model numbers only.
        /// </summary>
        private string _searchFilter;
        /// <summary>
        /// Current dropdown selections; each holds either a value from its dropdown list or its
        /// placeholder string, which the filters treat the same as empty.
        /// </summary>
        private string _selectedManf;
        private string _selectedModel;
        private string _selectedHp;
        private string _selectedPressure;
        private string _selectedCfm;
        private string _selectedType;
        private string _selectedControlType;
        private bool _showEditIcon;
        /// <summary>
        /// Sort flags: true means descending, false ascending, null inactive; ApplySort checks them
        /// in the order BelranorAdded, Model, IncludesDataSheet.
        /// </summary>
        private bool? _isSortByBelranorAdded;
        private bool? _isSortByIncludesDataSheet;
        private bool? _isSortByModel;
        private Compressor _selectedCompressor;

        /// <summary>
        /// _compressors is the displayed, filtered list; the string lists feed the dropdowns and,
        /// as built by Load and the Filter* methods, start with their placeholder.
        /// </summary>
        private IList<Compressor> _compressors;
        private IList<string> _manufacturers;
        private IList<string> _models;
        private IList<string> _hps;
        private IList<string> _pressures;
        private IList<string> _cfms;
        private IList<string> _controlTypes;
        private IList<string> _types;

        /// <summary>
        /// Placeholder texts serve both as dropdown entries and as the no-filter value; a selection
        /// equal to one of them under ordinal, case-sensitive string Equals skips its filter.
        /// </summary>
        private const string PlaceholderManf = "Manufacturer";
        private const string PlaceholderModel = "Model";
        private const string PlaceholderHP = "HP";
        private const string PlaceholderPressure = "Pressure";
        private const string PlaceholderCfm = "CFM";
        private const string PlaceholderType = "Type";
        private const string PlaceholderControlType = "Control Type";
        
        /// <summary>
        /// One-element lists that the Filter* methods put in front, so the placeholder stays the
        /// first dropdown entry after narrowing.
        /// </summary>
        private IList<string> _placeholderManf = new List<string> { PlaceholderManf };
        private IList<string> _placeholderModel = new List<string> { PlaceholderModel };
        private IList<string> _placeholderHp = new List<string> { PlaceholderHP };
        private IList<string> _placeholderPressure = new List<string> { PlaceholderPressure };
        private IList<string> _placeholderCfm = new List<string> { PlaceholderCfm };
        private IList<string> _placeholderType = new List<string> { PlaceholderType };
        private IList<string> _placeholderControlType = new List<string> { PlaceholderControlType };

        /// <summary>
        /// Distinct column values gathered by Load; the Filter* methods pick from these the values
        /// still present in the displayed rows. Numeric columns are kept as decimals and formatted
        /// only when listed.
        /// </summary>
        private HashSet<string> _unfilteredModelNumbers = new HashSet<string>();
        private HashSet<string> _unfilteredManufacturers = new HashSet<string>();
        private HashSet<decimal> _unfilteredNominalHps = new HashSet<decimal>();
        private HashSet<decimal> _unfilteredRatedFullLoadPressures = new HashSet<decimal>();
        private HashSet<decimal> _unfilteredRatedFullLoadCapacitys = new HashSet<decimal>();
        private HashSet<string> _unfilteredTypes = new HashSet<string>();
        private HashSet<string> _unfilteredControlTypes = new HashSet<string>();
        /// <summary>
        /// Commands are created lazily on first access and then reused.
        /// </summary>
        private RelayCommand _sort;
        private RelayCommand _clearFiltersCommand;

        /// <summary>
        /// showEditIcon defaults to true. The display list starts empty, so bindings see no rows
        /// until Load runs.
        /// </summary>
        public CompressorListViewModel(ILibraryCompressorCache cache, bool showEditIcon = true)
        {
            _cache = cache;
            ShowEditIcon = showEditIcon;

            Compressors = new ObservableCollection<Compressor>();

            // Moves the model flag from its initial null to false (ascending); because the setter
            // flips a flag once it is non-null, the next assignment to IsSortByModel gives true
            // whatever value is assigned.
            IsSortByModel = false;

            // Every cache change reruns Load, which rebuilds all lists and reapplies the current
            // selections.
            _cache.CacheModified += CacheOnCacheModified;
        }

        public Compressor SelectedCompressor
        {
            get { return _selectedCompressor; }
            // Only raises change notification; the indexer below is what validates this property.
            set { Set(() => SelectedCompressor, ref _selectedCompressor, value);
               
            }
        }

        public string SearchFilter
        {
            get { return _searchFilter; }
            set
            {
                // Only the rows are refiltered; unlike the selection setters, the dropdown lists
                // are left as they are.
                if (Set(() => SearchFilter, ref _searchFilter, value))
                {
                    Filter();
                }
            }
        }

        public string SelectedManufacturer
        {
            get { return _selectedManf; }
            set
            {
                // Filter must run first because the Filter* calls read the just-filtered
                // Compressors. The manufacturer list itself is not rebuilt, so every manufacturer
                // stays selectable while the other six lists narrow.
                if (Set(() => SelectedManufacturer, ref _selectedManf, value))
                {
                    Filter();
                    FilterModels();
                    FilterNominalHps();
                    FilterPressures();
                    FilterCfms();
                    FilterTypes();
                    FilterControlTypes();
                }
            }
        }

        public string SelectedModel
        {
            get { return _selectedModel; }
            set
            {
                // Same pattern as SelectedManufacturer: refilter, then narrow every dropdown
                // except the model list.
                if (Set(() => SelectedModel, ref _selectedModel, value))
                {
                    Filter();
                    FilterManufacturers();
                    FilterNominalHps();
                    FilterPressures();
                    FilterCfms();
                    FilterTypes();
                    FilterControlTypes();
                }
            }
        }

        public string SelectedHp
        {
            get { return _selectedHp; }
            set
            {
                // Holds a formatted string such as "7.5", which ApplyHpFilter compares as text
                // with each row's formatted NominalHp.
                if (Set(() => SelectedHp, ref _selectedHp, value))
                {
                    Filter();
                    FilterModels();
                    FilterManufacturers();
                    FilterPressures();
                    FilterCfms();
                    FilterTypes();
                    FilterControlTypes();
                }
            }
        }

        public string SelectedPressure
        {
            get { return _selectedPressure; }
            set
            {
                if (Set(() => SelectedPressure, ref _selectedPressure, value))
                {
                    Filter();
                    FilterModels();
                    FilterManufacturers();
                    FilterNominalHps();
                    FilterCfms();
                    FilterTypes();
                    FilterControlTypes();
                }
            }
        }

        public string SelectedCfm
        {
            get { return _selectedCfm; }
            set
            {
                // The selection is the centre of a tolerance band in ApplyRatedCfmFilter, so the
                // other lists are narrowed by rows whose capacity need not equal the selected
                // value.
                if (Set(() => SelectedCfm, ref _selectedCfm, value))
                {
                    Filter();
                    FilterModels();
                    FilterManufacturers();
                    FilterNominalHps();
                    FilterPressures();
                    FilterTypes();
                    FilterControlTypes();
                }
            }
        }

        public string SelectedType
        {
            get { return _selectedType; }
            set
            {
                // Same pattern again; the type list keeps all its entries while the other six
                // narrow.
                if (Set(() => SelectedType, ref _selectedType, value))
                {
                    Filter();
                    FilterModels();
                    FilterManufacturers();
                    FilterNominalHps();
                    FilterPressures();
                    FilterCfms();
                    FilterControlTypes();
                }
            }
        }

        public string SelectedControlType
        {
            get { return _selectedControlType; }
            set
            {
                if (Set(() => SelectedControlType, ref _selectedControlType, value))
                {
                    Filter();
                    FilterModels();
                    FilterManufacturers();
                    FilterNominalHps();
                    FilterPressures();
                    FilterCfms();
                    FilterTypes();
                }
            }
        }

        public bool ShowEditIcon
        {
            get { return _showEditIcon; }
            set { Set(() => ShowEditIcon, ref _showEditIcon, value); }
        }

        public IList<Compressor> Compressors
        {
            get { return _compressors; }
            set { Set(() => Compressors, ref _compressors, value); }
        }

        public IList<string> Models
        {
            get { return _models; }
            set { Set(() => Models, ref _models, value); }
        }

        public IList<string> Manufacturers
        {
            get { return _manufacturers; }
            set { Set(() => Manufacturers, ref _manufacturers, value); }
        }

        public IList<string> Hps
        {
            get { return _hps; }
            set { Set(() => Hps, ref _hps, value); }
        }

        public IList<string> Pressures
        {
            get { return _pressures; }
            set { Set(() => Pressures, ref _pressures, value); }
        }

        public IList<string> Cfms
        {
            get { return _cfms; }
            set { Set(() => Cfms, ref _cfms, value); }
        }

        public IList<string> ControlTypes
        {
            get { return _controlTypes; }
            set { Set(() => ControlTypes, ref _controlTypes, value); }
        }
        public IList<string> Types
        {
            get { return _types; }
            set { Set(() => Types, ref _types, value); }
        }

        /// <summary>
        /// Formatted with group separators and no decimals in the current culture, e.g. 1234 gives
        /// "1,234" under en-US. Because it is derived from Compressors, Filter and Load raise its
        /// change explicitly.
        /// </summary>
        public string CompressorCount { get { return Compressors.Count.ToString("N0"); } }

        public bool? IsSortByModel
        {
            get { return _isSortByModel; }
            set
            {
                // Toggle: once the flag is non-null the incoming value is ignored and the flag
                // flips, so false becomes true and true becomes false; only while it is null does
                // the assigned value take effect. A flip always counts as a change, so the other
                // two flags get cleared each time.
                if (_isSortByModel != null) value = _isSortByModel != null ? !_isSortByModel : null;
                if (Set(() => IsSortByModel, ref _isSortByModel, value))
                {
                    // Keeps a single sort active at a time.
                    ClearSortByBelranorAdded();
                    ClearSortByIncludesDataSheet();
                }
            }
        }

        public bool? IsSortByBelranorAdded
        {
            get { return _isSortByBelranorAdded; }
            set
            {
                // Same toggle rule as IsSortByModel.
                if (_isSortByBelranorAdded != null) value = _isSortByBelranorAdded != null ? !_isSortByBelranorAdded : null;
                if (Set(() => IsSortByBelranorAdded, ref _isSortByBelranorAdded, value))
                {
                    ClearSortByModel();
                    ClearSortByIncludesDataSheet();
                }
            }
        }

        public bool? IsSortByIncludesDataSheet
        {
            get { return _isSortByIncludesDataSheet; }
            set
            {
                // Same toggle rule as IsSortByModel.
                if (_isSortByIncludesDataSheet != null) value = _isSortByIncludesDataSheet != null ? !_isSortByIncludesDataSheet : null;
                if (Set(() => IsSortByIncludesDataSheet, ref _isSortByIncludesDataSheet, value))
                {
                    ClearSortByModel();
                    ClearSortByBelranorAdded();
                }
            }
        }

        /// <summary>
        /// Writes the field rather than using the setter, because the setter would flip a non-null
        /// flag instead of clearing it. Does nothing, and raises nothing, when the flag is already
        /// null.
        /// </summary>
        public void ClearSortByBelranorAdded()
        {
            if (IsSortByBelranorAdded == null) return;

            _isSortByBelranorAdded = null;
            RaisePropertyChanged(() => IsSortByBelranorAdded);
        }

        public void ClearSortByIncludesDataSheet()
        {
            if (IsSortByIncludesDataSheet == null) return;

            _isSortByIncludesDataSheet = null;
            RaisePropertyChanged(() => IsSortByIncludesDataSheet);
        }
        public void ClearSortByModel()
        {
            if (IsSortByModel == null) return;

            _isSortByModel = null;
            RaisePropertyChanged(() => IsSortByModel);
        }

        /// <summary>
        /// Only reorders the displayed rows from the flags as they stand; it changes no flag.
        /// </summary>
        public RelayCommand Sort
        {
            get
            {
                return _sort ?? (_sort = new RelayCommand(ApplySort));
            }
        }
        public RelayCommand ClearFiltersCommand
        {
            get
            {
                return _clearFiltersCommand ?? (_clearFiltersCommand = new RelayCommand(ClearFilters));
            }
        }

        /// <summary>
        /// Resets the search and every selection to its no-filter value. Each setter that sees a
        /// change reruns Filter and rebuilds the other dropdowns, so one call can filter up to
        /// eight times.
        /// </summary>
        private void ClearFilters()
        {
            SearchFilter = string.Empty;
            SelectedModel = PlaceholderModel;
            SelectedManufacturer = PlaceholderManf;
            SelectedHp = PlaceholderHP;
            SelectedType = PlaceholderType;
            SelectedControlType = PlaceholderControlType;
            SelectedPressure = PlaceholderPressure;
            SelectedCfm = PlaceholderCfm;
        }




        /// <summary>
        /// Replaces Compressors with a new ObservableCollection ordered by the first active flag;
        /// for the boolean keys, descending puts true rows first. With every flag null, the list
        /// and its order are left as they are.
        /// </summary>
        public void ApplySort()
        {
            // BelranorAdded is tested first, so it would take precedence if more than one flag
            // were set.
            if (IsSortByBelranorAdded == true)
            {
                Compressors = new ObservableCollection<Compressor>(Compressors
                    .OrderByDescending(x => x.BelranorAdded));
            }
            else if (IsSortByBelranorAdded == false)
            {
                Compressors = new ObservableCollection<Compressor>(Compressors
                    .OrderBy(x => x.BelranorAdded));
            }
            else if (IsSortByModel == true)
            {
                Compressors = new ObservableCollection<Compressor>(Compressors
                    .OrderByDescending(x => x.ModelNumber));
            }
            else if (IsSortByModel == false)
            {
                Compressors = new ObservableCollection<Compressor>(Compressors
                    .OrderBy(x => x.ModelNumber));
            }
            else if (IsSortByIncludesDataSheet == true)
            {
                Compressors = new ObservableCollection<Compressor>(Compressors
                    .OrderByDescending(x => x.HasCagiDataSheet));
            }
            else if (IsSortByIncludesDataSheet == false)
            {
                Compressors = new ObservableCollection<Compressor>(Compressors
                    .OrderBy(x => x.HasCagiDataSheet));
            }
        }

        /// <summary>
        /// Example of the reconciliation: displayed [A, C] and a result of [A, B, C]. Nothing is
        /// removed; at i=0, A matches; at i=1, C sits where B belongs, so B is inserted; at i=2, C
        /// matches, leaving [A, B, C].
        /// </summary>
        public void Filter()
        {
            if (_unfilteredCompressors == null)
                return;

            var query = ApplySearchFilter();
            query = ApplyModelFilter(query);
            query = ApplyManfFilter(query);
            query = ApplyHpFilter(query);
            query = ApplyTypeFilter(query);
            query = ApplyControlTypeFilter(query);
            query = ApplyPressureFilter(query);
            query = ApplyRatedCfmFilter(query);
            
            

            // Materialised in _unfilteredCompressors order, which Load sorted by model number; the
            // insert loop below relies on both lists sharing that order.
            var etw = query.ToList();
            // Copied to a list before removing so the lazy Except is not enumerating Compressors
            // while it changes; matching uses the Compressor's own equality.
            var itr = new List<Compressor>(Compressors.Except(etw).ToList());
            foreach (var e in itr)
            {
                Compressors.Remove(e);
            }

            // Re-sorts by model number so the kept rows line up with etw regardless of any earlier
            // ApplySort; this also leaves the display as a plain List until ApplySort replaces it.
            Compressors = Compressors.OrderBy(x => x.ModelNumber).ToList();
            // now smartly add things back in, to keep things order wise.
            for (int i = 0; i < etw.Count; i++)
            {
                var n = etw[i];
                // Inserts each result row not already at position i, including when i has reached
                // the end of the shorter display list.
                if (i+1 > Compressors.Count || !Compressors[i].Equals(n)) // list may have shrunk
                {
                    Compressors.Insert(i, n);
                }
            }

            // Restores the user's sort, since the reconciliation above left rows in model-number
            // order.
            ApplySort();
            RaisePropertyChanged(() => CompressorCount);
        }

        /// <summary>
        /// Whitespace-only search keeps every row; otherwise the trimmed, lower-cased text must
        /// appear anywhere in the model number, e.g. " x1 " keeps "AX100".
        /// </summary>
        private IQueryable<Compressor> ApplySearchFilter()
        {
            if (string.IsNullOrWhiteSpace(SearchFilter))
                return _unfilteredCompressors.AsQueryable<Compressor>();

            var lowerFilter = SearchFilter.ToLowerInvariant().Trim();

            return _unfilteredCompressors
                .Where(x => x.ModelNumber.ToLowerInvariant().Contains(lowerFilter))
                .AsQueryable<Compressor>();
        }

        /// <summary>
        /// Substring match like the search, so a selected "A1" also keeps rows with model "A10".
        /// </summary>
        private IQueryable<Compressor> ApplyModelFilter(IQueryable<Compressor> query)
        {
            if (string.IsNullOrWhiteSpace(SelectedModel) ||
                SelectedModel.Equals(PlaceholderModel))
                return query;

            var lowerFilter = SelectedModel.ToLowerInvariant().Trim();

            return query.Where(x => x.ModelNumber.ToLowerInvariant().Contains(lowerFilter))
                .AsQueryable<Compressor>();
        }

        /// <summary>
        /// Case-insensitive substring match on the manufacturer name.
        /// </summary>
        private IQueryable<Compressor> ApplyManfFilter(IQueryable<Compressor> query)
        {
            if (string.IsNullOrWhiteSpace(SelectedManufacturer) ||
                SelectedManufacturer.Equals(PlaceholderManf)) return query;

            var lowerFilter = SelectedManufacturer.ToLowerInvariant().Trim();

            return query.Where(x => x.Manufacturer.ToLowerInvariant().Contains(lowerFilter))
                .AsQueryable<Compressor>();
        }

        /// <summary>
        /// TryParse only decides whether the filter applies: a selection that is not a number is
        /// ignored, and a numeric one is compared as text with NominalHp formatted by "0.##", the
        /// format that fills Hps. E.g. 7.50 formats as "7.5", so a typed "7.50" would match no row.
        /// </summary>
        private IQueryable<Compressor> ApplyHpFilter(IQueryable<Compressor> query)
        {
            decimal itemFilter = 0;

            if (string.IsNullOrWhiteSpace(SelectedHp) ||
                SelectedHp.Equals(PlaceholderHP) ||
                !decimal.TryParse(SelectedHp, out itemFilter)) return query;

            return query.Where(x => x.NominalHp.ToString("0.##") == SelectedHp)
                .AsQueryable<Compressor>();
        }

        /// <summary>
        /// Case-insensitive substring match on the row's Type.
        /// </summary>
        private IQueryable<Compressor> ApplyTypeFilter(IQueryable<Compressor> query)
        {
            if (string.IsNullOrWhiteSpace(SelectedType) ||
            SelectedType.Equals(PlaceholderType)) return query;

            var lowerFilter = SelectedType.ToLowerInvariant().Trim();

            return query.Where(x => x.Type.ToLowerInvariant().Contains(lowerFilter))
                .AsQueryable<Compressor>();
        }

        /// <summary>
        /// Case-insensitive substring match on the row's ControlType.
        /// </summary>
        private IQueryable<Compressor> ApplyControlTypeFilter(IQueryable<Compressor> query)
        {
            if (string.IsNullOrWhiteSpace(SelectedControlType) ||
            SelectedControlType.Equals(PlaceholderControlType)) return query;

            var lowerFilter = SelectedControlType.ToLowerInvariant().Trim();

            return query.Where(x => x.ControlType.ToLowerInvariant().Contains(lowerFilter))
                .AsQueryable<Compressor>();
        }


        /// <summary>
        /// Same text comparison as the HP filter, applied to the rated full load pressure.
        /// </summary>
        private IQueryable<Compressor> ApplyPressureFilter(IQueryable<Compressor> query)
        {
            decimal itemFilter = 0;

            if (string.IsNullOrWhiteSpace(SelectedPressure) ||
                SelectedPressure.Equals(PlaceholderPressure) ||
                !decimal.TryParse(SelectedPressure, out itemFilter)) return query;

            return query.Where(x => x.CompressorSpecs.RatedFullLoadPressure.ToString("0.##") == SelectedPressure)
                .AsQueryable<Compressor>();
        }
        // The rated full load capacity must fall within +-10% of the selected cfm.
        private IQueryable<Compressor> ApplyRatedCfmFilter(IQueryable<Compressor> query)
        {
            decimal selectedCfm;
            if (string.IsNullOrWhiteSpace(SelectedCfm) || SelectedCfm.Equals(PlaceholderCfm) ||
                !decimal.TryParse(SelectedCfm, out selectedCfm)) return query;


            // Example: a selection of 100 gives a tolerance of 10, so capacities from 90 through
            // 110 inclusive are kept.
            var tolerancePercent = 10M;
            var tolerance = selectedCfm * (tolerancePercent / 100M);
            var lowerBound =  selectedCfm - tolerance;
            var upperBound = selectedCfm + tolerance;

            return query.Where(x => x.CompressorSpecs.RatedFullLoadCapacity >= lowerBound &&
            x.CompressorSpecs.RatedFullLoadCapacity <= upperBound).AsQueryable<Compressor>();
        }




        /// <summary>
        /// Returns the same value as the SelectedCompressor getter.
        /// </summary>
        public Compressor GetSelectedRecord()
        {
            return _selectedCompressor;
        }

        /// <summary>
        /// Keeps, after the placeholder, only the model numbers that occur in the displayed rows.
        /// </summary>
        private void FilterModels()
        {
            Models = _placeholderModel.Concat(
                _unfilteredModelNumbers.Where(x => Compressors.Any(y => y.ModelNumber == x)))
                .ToList();
        }

        private void FilterManufacturers()
        {
            Manufacturers = _placeholderManf.Concat(
                _unfilteredManufacturers.Where(x => Compressors.Any(y => y.Manufacturer == x)))
                .ToList();
        }

        /// <summary>
        /// Values are compared as decimals against the rows and then formatted with "0.##", so the
        /// entries match the text that ApplyHpFilter compares with.
        /// </summary>
        private void FilterNominalHps()
        {
            Hps = _placeholderHp.Concat(_unfilteredNominalHps
                .Where(x => Compressors.Any(y => y.NominalHp == x))
                .Select(x => x.ToString("0.##")))
                .ToList();
        }

        private void FilterPressures()
        {
            // Formatted the same way as the HP list, matching ApplyPressureFilter's text
            // comparison.
            Pressures = _placeholderPressure.Concat(_unfilteredRatedFullLoadPressures
                .Where(x => Compressors.Any(y => y.CompressorSpecs.RatedFullLoadPressure == x))
                .Select(x => x.ToString("0.##")))
                .ToList();
        }

        private void FilterCfms()
        {
            // Lists exact capacities found in the displayed rows; picking one then selects the
            // whole band around it in ApplyRatedCfmFilter.
            Cfms = _placeholderCfm.Concat(_unfilteredRatedFullLoadCapacitys
                .Where(x => Compressors.Any(y => y.CompressorSpecs.RatedFullLoadCapacity == x))
                .Select(x => x.ToString("0.##")))
                .ToList();
        }

        private void FilterTypes()
        {
            Types = _placeholderType.Concat(_unfilteredTypes
                .Where(x => Compressors.Any(y => y.Type == x)))
                .ToList();
        }

        private void FilterControlTypes()
        {
            ControlTypes = _placeholderControlType.Concat(_unfilteredControlTypes
                .Where(x => Compressors.Any(y => y.ControlType == x)))
                .ToList();
        }

        /// <summary>
        /// Dryer rows are dropped after a full Load, also from _unfilteredCompressors, which
        /// Filter works from.
        /// </summary>
        public void LoadWithoutDryers()
        {
            Load();

            _unfilteredCompressors = _unfilteredCompressors.Where(x => x.Type != "Dryer").ToList();

            // The display list from Load is already filtered and sorted; this only drops dryer
            // rows and leaves a plain List.
            Compressors = Compressors.Where(x => x.Type != "Dryer").ToList();
            // Removes the entry from the dropdown Load built; later FilterTypes calls omit it as
            // well, since no remaining row has that type.
            Types.Remove("Dryer");
        }

        /// <summary>
        /// Rebuilds everything from the cache: the sorted full copy, the display list, the value
        /// sets and the seven dropdown lists, then reapplies the current selections and sort
        /// through Filter.
        /// </summary>
        public void Load()
        {
            var cache = _cache.GetCached();

            // This sort fixes the order that Filter's reconciliation depends on.
            _unfilteredCompressors = cache
                .OrderBy(x => x.ModelNumber)
                .ToList();

            // A separate copy, so removals from the display list leave the full list intact.
            Compressors = _unfilteredCompressors.ToList();
            // Collects each distinct value per column; numeric columns use decimal keys, so 7.5
            // and 7.50 count once.
            foreach (var c in Compressors)
            {
                if (!_unfilteredModelNumbers.Contains(c.ModelNumber))
                {
                    _unfilteredModelNumbers.Add(c.ModelNumber);
                }

                if (!_unfilteredManufacturers.Contains(c.Manufacturer))
                {
                    _unfilteredManufacturers.Add(c.Manufacturer);
                }

                if (!_unfilteredNominalHps.Contains(c.NominalHp))
                {
                    _unfilteredNominalHps.Add(c.NominalHp);
                }

                if (!_unfilteredRatedFullLoadPressures.Contains(c.CompressorSpecs.RatedFullLoadPressure))
                {
                    _unfilteredRatedFullLoadPressures.Add(c.CompressorSpecs.RatedFullLoadPressure);
                }

                if (!_unfilteredRatedFullLoadCapacitys.Contains(c.CompressorSpecs.RatedFullLoadCapacity))
                {
                    _unfilteredRatedFullLoadCapacitys.Add(c.CompressorSpecs.RatedFullLoadCapacity);
                }

                if (!_unfilteredTypes.Contains(c.Type))
                {
                    _unfilteredTypes.Add(c.Type);
                }

                if (!_unfilteredControlTypes.Contains(c.ControlType))
                {
                    _unfilteredControlTypes.Add(c.ControlType);
                }
            }

            Models = _unfilteredModelNumbers
                .OrderBy(x => x)
                .ToList();

            Manufacturers = _unfilteredManufacturers
                .OrderBy(x => x)
                .ToList();

            // Sorted as numbers before formatting, so "10" comes after "7.5" rather than before it
            // as a text sort would place it.
            Hps = _unfilteredNominalHps
                .OrderBy(x => x)
                .Select(x => x.ToString("0.##"))
                .ToList();

            Pressures = _unfilteredRatedFullLoadPressures
                .OrderBy(x => x)
                .Select(x => x.ToString("0.##"))
                .ToList();

            Cfms = _unfilteredRatedFullLoadCapacitys
                .OrderBy(x => x)
                .Select(x => x.ToString("0.##"))
                .ToList();

            Types = _unfilteredTypes
                .OrderBy(x => x)
                .ToList();

            ControlTypes = _unfilteredControlTypes
                .OrderBy(x => x)
                .ToList();

            // The placeholder goes in front after sorting so it stays first whatever the values
            // are.
            Models.Insert(0, PlaceholderModel);
            Manufacturers.Insert(0, PlaceholderManf);
            Hps.Insert(0, PlaceholderHP);
            Pressures.Insert(0, PlaceholderPressure);
            Cfms.Insert(0, PlaceholderCfm);
            Types.Insert(0, PlaceholderType);
            ControlTypes.Insert(0, PlaceholderControlType);

            // Compressors was replaced above, so the derived count must be raised again.
            RaisePropertyChanged(() => CompressorCount);

            // Re-raises the current selections so bound dropdowns pick them again from the new
            // lists. The selections themselves are not reset; Filter then reapplies them and the sort.
            RaisePropertyChanged(() => SelectedModel);
            RaisePropertyChanged(() => SelectedManufacturer);
            RaisePropertyChanged(() => SelectedHp);
            RaisePropertyChanged(() => SelectedPressure);
            RaisePropertyChanged(() => SelectedCfm);
            RaisePropertyChanged(() => SelectedType);
            RaisePropertyChanged(() => SelectedControlType);

            Filter();
        }

        /// <summary>
        /// Matches by Id rather than by reference and changes only the display list;
        /// _unfilteredCompressors keeps the row, so the next Filter shows it again if it still
        /// matches.
        /// </summary>
        public void Remove(Compressor model)
        {
            var toremove = Compressors.FirstOrDefault(x => x.Id == model.Id);
            Compressors.Remove(toremove);
        }

        public void SetActionVisibility(bool showActionButtons)
        {
            // Raises ShowEditIcon even when the value is unchanged, so bindings refresh either
            // way.
            ShowEditIcon = showActionButtons;
            RaisePropertyChanged("ShowEditIcon");
        }


        /// <summary>
        /// Per-property error lookup for IDataErrorInfo: only SelectedCompressor is checked, and
        /// every other name yields an empty string, meaning no error.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                var error = string.Empty;

                switch (columnName)
                {
                    case "SelectedCompressor":
                        // ValidateProperty comes from the base class; ValidateCompressor is true
                        // exactly when nothing is selected, the case the message describes.
                        error = ValidateProperty("SelectedCompressor", ValidateCompressor,
                            "A compressor selection is required.");
                        break;
                    default:
                        break;
                }

                return error;
            }
        }

        private bool ValidateCompressor()
        {
            return (SelectedCompressor == null);
        }

        public string Error
        {
            // No object-level error is reported; errors surface only through the indexer.
            get { return string.Empty; }
        }

        private void CacheOnCacheModified(object sender, EventArgs eventArgs)
        {
            // A full reload rather than an incremental update: each cache change rebuilds all
            // lists from GetCached.
            Load();
        }
    }
}
