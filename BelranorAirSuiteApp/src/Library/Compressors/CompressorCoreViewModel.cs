/*
 * Holds the identifying fields of a compressor being edited (name, manufacturer, model, type and
 * stage count), fills the manufacturer and type pick lists, validates the fields through
 * IDataErrorInfo and copies them to and from an ICompressor. The list loaders put a placeholder at
 * the top of each list to stand for nothing chosen; validation rejects it and UpdateEntity writes
 * it back as null. Changing manufacturer, model or type raises CompressorKeyChanged, and a type
 * change also raises TypeChanged with the new type. Lists should be loaded before
 * PopulateCompressorInfo, because SetType looks the type name up in Types.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using GalaSoft.MvvmLight;
using Belranor.AirSuite.App.ViewModel;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Core.LibraryModels.Interfaces;
using Belranor.AirSuite.Service.Services.Interfaces;

namespace Belranor.AirSuite.App.Library.Compressors
{
    public class CompressorCoreViewModel : ValidatedViewModel, IDataErrorInfo
    {
        /// <summary>
        /// Also the validation key for the Manufacturer property, since the indexer switches on
        /// this constant.
        /// </summary>
        private const string PlaceholderManufacturer = "Manufacturer";

        /// <summary>
        /// One instance per view model; validation and UpdateEntity detect the placeholder with
        /// Equals against this instance, and SetType assigns this same instance when no name
        /// matches.
        /// </summary>
        private CompressorType PlaceholderType = new CompressorType()
        {
            Name = "Type"
        };

        private readonly ICompressorService _compressorService;
        private readonly IManufacturerService _manfService;

        private IEnumerable<Manufacturer> _manfReferenceList;
        private string _compressorName;
        private string _manufacturer;
        private string _modelNumber;
        private CompressorType _type;
        private int _stagecount;
        private bool _showName;
        private bool _hasCagiCurve;
        private ObservableCollection<string> _manufacturers;
        private ObservableCollection<CompressorType> _types;

        public CompressorCoreViewModel(ICompressorService compressorService, IManufacturerService manfService)
        {
            _compressorService = compressorService;
            _manfService = manfService;

            // Starts empty so the list loaders can insert the placeholder even when loading fails
            // before Types is replaced.
            Types = new ObservableCollection<CompressorType>();
        }

        public EventHandler CompressorKeyChanged { get; set; }

        public event EventHandler<CompressorType> TypeChanged;

        public string CompressorName
        {
            get => _compressorName;
            set => Set(ref _compressorName, value);
        }

        public string Manufacturer
        {
            get { return _manufacturer; }
            set
            {
                if (Set(ref _manufacturer, value))
                {
                    CompressorKeyChanged?.Invoke(this, null);
                }
            }
        }

        public string ModelNumber
        {
            get { return _modelNumber; }
            set
            {
                if (Set(ref _modelNumber, value))
                {
                    CompressorKeyChanged?.Invoke(this, null);
                }
            }
        }

        public CompressorType Type
        {
            get { return _type; }
            set
            {
                // On a change, IsCentrifugal is raised first because it depends on Type, then
                // CompressorKeyChanged, then TypeChanged with the new value.
                if (Set(ref _type, value))
                {
                    RaisePropertyChanged(nameof(IsCentrifugal));
                    CompressorKeyChanged?.Invoke(this, null);
                    OnTypeChanged(_type);
                }
            }
        }

        public int StageCount
        {
            get { return _stagecount; }
            set { Set(ref _stagecount, value); }
        }

        public bool ShowName
        {
            get { return _showName; }
            set { Set(ref _showName, value); }
        }

        public bool HasCagiCurve
        {
            get { return _hasCagiCurve; }
            set { Set(ref _hasCagiCurve, value); }
        }

        /// <summary>
        /// False when there is no type or the type's name is blank; otherwise the type's own flag.
        /// </summary>
        public bool IsCentrifugal => Type != null && !string.IsNullOrWhiteSpace(Type.Name) && Type.IsCentrifugal;

        public ObservableCollection<string> Manufacturers
        {
            get { return _manufacturers; }
            set { Set(ref _manufacturers, value); }
        }

        public ObservableCollection<CompressorType> Types
        {
            get { return _types; }
            set { Set(ref _types, value); }
        }

        public string Error => null;

        public string this[string columnName]
        {
            get
            {
                var result = String.Empty;

                switch (columnName)
                {
                    case "CompressorName":
                        // The name is required only while ShowName is true; otherwise any value
                        // passes.
                        if (ShowName && string.IsNullOrWhiteSpace(CompressorName))
                        {
                            result = "Name is required.";
                        }
                        break;
                    case PlaceholderManufacturer:
                        // Both a blank value and the placeholder text, in any letter case, count
                        // as missing.
                        if (string.IsNullOrWhiteSpace(Manufacturer) || Manufacturer.Equals(PlaceholderManufacturer, StringComparison.OrdinalIgnoreCase))
                        {
                            result = "Manufacturer is required.";
                        }
                        break;
                    case "ModelNumber":
                        if (string.IsNullOrWhiteSpace(ModelNumber))
                        {
                            result = "Model is required.";
                        }
                        break;
                    case "Type":
                        if (Type == null || Type.Equals(PlaceholderType))
                        {
                            result = "Type is required.";
                        }
                        break;
                    case "StageCount":
                        // Allowed range is 1 to 5 inclusive: 0 gives the first message, 6 the
                        // second.
                        if (StageCount < 1)
                        {
                            result = "Stages must be at least 1";
                        }
                        else if (StageCount > 5)
                        {
                            result = "Stages must not be greater than 5";
                        }
                        break;
                    default:
                        result = string.Empty;
                        break;
                }

                return result;
            }
        }

        /// <summary>
        /// Loads manufacturer names sorted alphabetically and the compressor types with centrifugal
        /// ones removed.
        /// </summary>
        public async Task PopulateLists()
        {
            try
            {
                _manfReferenceList = await _manfService.GetAll();
                var manfList = _manfReferenceList.Select(m => m.Name).OrderBy(n => n);
                Manufacturers = new ObservableCollection<string>(manfList);

                var types = await _compressorService.GetCompressorTypes();
                types=types.Where(x => !x.IsCentrifugal);
                Types = new ObservableCollection<CompressorType>(types);
            }
            catch (Exception)
            {
                // A failure in either fetch leaves Manufacturers empty, while Types keeps whatever
                // it held before.
                Manufacturers = new ObservableCollection<string>();
            }
            // Runs after success and failure alike, so both lists begin with their placeholder.
            Manufacturers.Insert(0, PlaceholderManufacturer);
            Types.Insert(0, PlaceholderType);
        }

        /// <summary>
        /// Same steps as PopulateLists, then appends a Dryer type with Id 100 after the service
        /// types.
        /// </summary>
        public async Task PopulateListsIncludingDryers()
        {
            try
            {
                _manfReferenceList = await _manfService.GetAll();
                var manfList = _manfReferenceList.Select(m => m.Name).OrderBy(n => n);
                Manufacturers = new ObservableCollection<string>(manfList);

                var types = await _compressorService.GetCompressorTypes();
                types = types.Where(x => !x.IsCentrifugal);

                Types = new ObservableCollection<CompressorType>(types);
            }
            catch (Exception)
            {
                Manufacturers = new ObservableCollection<string>();
            }
            Manufacturers.Insert(0, PlaceholderManufacturer);
            Types.Insert(0, PlaceholderType);
            // Added even when loading failed; its control types (Ids 3, 102, 103) carry the same
            // names as the entries CompressorControlTypeViewModel links to type Id 100.
            Types.Add(new CompressorType
            {
                Id = 100,
                Name = "Dryer",
                IsCentrifugal = false,
                IsReciprocating = false,
                ControlTypes = new List<CompressorControlType>
                {
                    new CompressorControlType
                    {
                        Id = 3,
                        Name = "Variable Speed Drive"

                    },
                    new CompressorControlType
                    {
                        Id = 102,
                        Name = "Cycling"

                    },
                    new CompressorControlType
                    {
                        Id = 103,
                        Name = "Non-Cycling"
                    }
                }
            });
        }

        /// <summary>
        /// Uses both lists as given: no placeholders are inserted and centrifugal types are not
        /// removed; only the manufacturer names are sorted.
        /// </summary>
        public void PopulateLists(IEnumerable<Manufacturer> manufacturerList, IEnumerable<CompressorType> compressorTypes)
        {
            Manufacturers = new ObservableCollection<string>(manufacturerList.Select(m => m.Name).OrderBy(n => n));
            Types = new ObservableCollection<CompressorType>(compressorTypes);
        }

        /// <summary>
        /// A null compressor changes nothing. CompressorName and ShowName are not set here, and the
        /// manufacturer, model and type assignments may each raise CompressorKeyChanged.
        /// </summary>
        public void PopulateCompressorInfo(Core.LibraryModels.Interfaces.ICompressor selectedCompressor)
        {
            if (selectedCompressor != null)
            {
                HasCagiCurve = selectedCompressor.HasCagiCurve;
                // A compressor with no manufacturer shows the placeholder, which validation then
                // rejects.
                this.Manufacturer = selectedCompressor.Manufacturer ?? PlaceholderManufacturer;
                this.ModelNumber = selectedCompressor.ModelNumber;
                this.SetType(selectedCompressor.Type);
                this.StageCount = selectedCompressor.Stages;
            }
        }

        public void SetType(string type)
        {
            // Exact, case-sensitive name match; a null name or one not in Types, such as a
            // centrifugal type filtered out by PopulateLists, falls back to the placeholder.
            var retrievedType = Types.FirstOrDefault(t => t.Name.Equals(type));
            Type = retrievedType ?? PlaceholderType;
        }

        /// <summary>
        /// Manufacturer and Type are dereferenced here, so both must be set first; the compressor
        /// name is not written back.
        /// </summary>
        public void UpdateEntity(Core.LibraryModels.Interfaces.ICompressor selectedCompressor)
        {
            // The placeholder entries are written to the compressor as null.
            selectedCompressor.Manufacturer = Manufacturer.Equals(PlaceholderManufacturer) ? null : Manufacturer;
            selectedCompressor.ModelNumber = ModelNumber;
            selectedCompressor.Type = Type.Equals(PlaceholderType) ? null : Type.Name;
            selectedCompressor.Stages = StageCount;
        }

        /// <summary>
        /// Passes the new type as the event args to TypeChanged subscribers.
        /// </summary>
        protected virtual void OnTypeChanged(Core.LibraryModels.CompressorType e)
        {
            TypeChanged?.Invoke(this, e);
        }
    }
}
