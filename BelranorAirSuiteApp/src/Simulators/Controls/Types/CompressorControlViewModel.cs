/*
 * Wraps a SimulatorControl for editing: most property setters write their value straight into that
 * control, so it stays current as the view edits. Three constructors fill it from nothing, from a
 * stored control, or from a library compressor plus a chosen color. PopulateLists must run before
 * ChangeType or SetControlType, because filtering reads the unfiltered control-type list it
 * stores. Choosing a compressor Type narrows ControlTypes to those that list that type.
 * IDataErrorInfo checks each edited field, and the remove, copy and color commands are raised as
 * events for an owner to handle.
 */
using Belranor.AirSuite.App.ViewModel;
using Belranor.AirSuite.Core;
using Belranor.AirSuite.Core.Interfaces;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Core.ReportingModels;
using Belranor.AirSuite.Core.SimulatorModels;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace Belranor.AirSuite.App.Simulators.Controls.Types
{
    public class CompressorControlViewModel : ValidatedViewModel2, IDataErrorInfo
    {
        /// <summary>
        /// The full control-type list kept by PopulateLists; ChangeType filters from it each time,
        /// so narrowing never builds on an earlier filter.
        /// </summary>
        private IEnumerable<CompressorControlType> _unfilteredControlTypes;
        private ObservableCollection<CompressorControlType> _controlTypes;
        /// <summary>
        /// Every write-through setter dereferences this, so it must be assigned before any of them
        /// run.
        /// </summary>
        public SimulatorControl SimulatorControl;
        private Guid? _compressorId;
        private string _color;
        private int _colorIndex;
        private string _model;
        private string _controlType;
        private CompressorControlType _selectedControlType;
        private string _compressorType;
        /// <summary>
        /// Placeholder inserted first in Types; its name equals the literal that ValidateType
        /// rejects, so leaving it selected fails validation.
        /// </summary>
        private CompressorType PlaceholderType = new CompressorType { Name = "Type" };
        private CompressorType _type;
        private ObservableCollection<CompressorType> _types;
        private decimal _unloadPowerPercent;
        private decimal _blowDownCycleTime;
        private decimal _systemVolume;

        public event EventHandler<CompressorControlViewModel> RemoveCompressorControlClicked;
        public event EventHandler<CompressorControlViewModel> CopyCompressorControlClicked;
        public event EventHandler<CompressorControlViewModel> ColorSelectorClicked;

        public ObservableCollection<CompressorControlType> ControlTypes
        {
            get { return _controlTypes; }
            set { Set(ref _controlTypes, value); }
        }

        public Guid? CompressorId
        {
            get { return _compressorId; }
            set
            {
                Set(ref _compressorId, value);
                // CompressorId, Color, ColorIndex, Model and the three numeric setters write
                // through every time, even when the value is unchanged.
                SimulatorControl.CompressorId = _compressorId;
            }
        }

        public string Color
        {
            get { return _color; }
            set
            {
                Set(ref _color, value);
                SimulatorControl.Color = _color;
                // Derived from the color's position in the accepted list, so the third accepted
                // color gives 2; a color not in that list gives whatever IndexOf returns for a
                // miss.
                ColorIndex = ReportingConstants.AcceptedColors.IndexOf(_color);
            }
        }

        public int ColorIndex
        {
            get { return _colorIndex; }
            set
            {
                Set(ref _colorIndex, value);
                SimulatorControl.ColorIndex = _colorIndex;
            }
        }

        public string Model
        {
            get { return _model; }
            set
            {
                Set(ref _model, value);
                SimulatorControl.Model = _model;
            }
        }

        public string ControlType
        {
            get { return _controlType; }
            set
            {
                // Unlike most setters here, this writes through only when Set reports a change, so
                // assigning the value already held leaves SimulatorControl untouched.
                if (Set(ref _controlType, value))
                {
                    SimulatorControl.ControlType = _controlType;
                }
            }
        }

        public CompressorControlType SelectedControlType
        {
            get { return _selectedControlType; }
            set
            {
                if (Set(ref _selectedControlType, value))
                {
                    // A null selection becomes an empty name, which ValidateSelectedControlType
                    // reports as missing.
                    ControlType = value?.Name ?? string.Empty;
                }
            }
        }

        public string CompressorType
        {
            get { return _compressorType; }
            set
            {
                if (Set(ref _compressorType, value))
                {
                    SimulatorControl.CompressorType = _compressorType;
                }
            }
        }

        public CompressorType Type
        {
            get { return _type; }
            set
            {
                if (Set(ref _type, value))
                {
                    // Clearing the type yields an empty CompressorType and skips filtering, so
                    // ControlTypes keeps its last list.
                    CompressorType = _type?.Name ?? string.Empty;
                    if (_type != null)
                        ChangeType(_type);
                }
            }
        }

        public ObservableCollection<CompressorType> Types
        {
            get { return _types; }
            set { Set(ref _types, value); }
        }

        public decimal UnloadPowerPercent
        {
            get { return _unloadPowerPercent; }
            set
            {
                Set(ref _unloadPowerPercent, value);
                SimulatorControl.UnloadPowerPercent = _unloadPowerPercent;
            }
        }

        public decimal BlowDownCycleTime
        {
            get { return _blowDownCycleTime; }
            set
            {
                Set(ref _blowDownCycleTime, value);
                SimulatorControl.BlowDownCycleTime = _blowDownCycleTime;
            }
        }

        public decimal SystemVolume
        {
            get { return _systemVolume; }
            set
            {
                Set(ref _systemVolume, value);
                SimulatorControl.SystemVolume = _systemVolume;
            }
        }

        public IReportChartLine LineSettings { get; set; }

        public void SetLineSettings(IReportChartLine line)
        {
            LineSettings = line;
            // Going through the Color setter also updates SimulatorControl.Color and ColorIndex.
            Color = line.Color;
        }

        public CompressorControlViewModel()
        {
            // Created first because the CompressorId setter below writes into it.
            SimulatorControl = new SimulatorControl();
            LineSettings = new SimulatorChartLine { Color = Color, LineWidth = 5 };
            SimulatorControl.LineWidth = 5;
            CompressorId = Guid.Empty;
            Types = new ObservableCollection<CompressorType>();
        }

        public CompressorControlViewModel(SimulatorControl control)
        {
            SimulatorControl = control;
            CompressorId = control.CompressorId;
            Color = control.Color;
            // Runs after Color because the Color setter recomputes ColorIndex; this line restores
            // the stored index.
            ColorIndex = SimulatorControl.ColorIndex;
            LineSettings = new SimulatorChartLine { Color = Color, LineWidth = control.LineWidth };
            Model = control.Model;
            ControlType = control.ControlType;
            CompressorType = control.CompressorType;
            UnloadPowerPercent = control.UnloadPowerPercent;
            BlowDownCycleTime = control.BlowDownCycleTime;
            SystemVolume = control.SystemVolume;
            Types = new ObservableCollection<CompressorType>();
        }

        public CompressorControlViewModel(Compressor libraryCompressor, string selectedColor)
        {
            // The Types setter does not touch SimulatorControl, so it can come before the control
            // is created; every later setter needs the control.
            Types = new ObservableCollection<CompressorType>();
            SimulatorControl = new SimulatorControl();
            CompressorId = libraryCompressor.Id;
            Color = selectedColor;
            LineSettings = new SimulatorChartLine { Color = Color, LineWidth = 5 };
            Model = libraryCompressor.ModelNumber;
            ControlType = libraryCompressor.ControlType;
            CompressorType = libraryCompressor.Type;
            // CompressorSpecs must be non-null, since three settings are read from it.
            UnloadPowerPercent = libraryCompressor.CompressorSpecs.RatedUnloadPercent;
            BlowDownCycleTime = libraryCompressor.CompressorSpecs.CycleTimeRequired;
            SystemVolume = libraryCompressor.CompressorSpecs.RatedFullLoadCapacity;
        }

        /// <summary>
        /// Built from a copy of the underlying control, so Types starts empty and ControlTypes
        /// unset; PopulateLists is needed again.
        /// </summary>
        public CompressorControlViewModel Copy() => new CompressorControlViewModel(SimulatorControl.Copy());

        public void PopulateLists(IEnumerable<CompressorType> compressorTypes, IEnumerable<CompressorControlType> controlTypes)
        {
            try
            {
                Types = new ObservableCollection<CompressorType>(compressorTypes);
                // The placeholder sits at index 0, ahead of the caller's types.
                Types.Insert(0, PlaceholderType);
                _unfilteredControlTypes = controlTypes;
                // If controlTypes is null, Types has already been replaced and
                // _unfilteredControlTypes is null when OrderBy throws; the catch leaves that
                // partial state in place.
                ControlTypes = new ObservableCollection<CompressorControlType>(_unfilteredControlTypes.OrderBy(c => c.Name));
            }
            catch (Exception) { }
        }

        public void ChangeType(CompressorType type)
        {
            // Keeps the control types whose Types include one with the given Id: with compressor
            // types A and B, a control type listing only B drops out when A is chosen. A null
            // unfiltered list, before PopulateLists runs, makes Where throw.
            var filteredControls = _unfilteredControlTypes
                .Where(c => c.Types.Any(t => t.Id.Equals(type.Id))).ToList();
            // Replacing the collection leaves SelectedControlType as it was, even if it is no
            // longer in the new list.
            ControlTypes =
                new ObservableCollection<CompressorControlType>(filteredControls.OrderBy(c => c.Name));
        }

        public void SetControlType(string controlType, CompressorType type)
        {
            // The name is looked up in the current ControlTypes before filtering, so a name
            // missing there selects null.
            SelectedControlType = ControlTypes.FirstOrDefault(x => x.Name == controlType);
            ChangeType(type);
        }

        public void SetControlType(string controlType, string typeName)
        {
            SelectedControlType = ControlTypes.FirstOrDefault(x => x.Name == controlType);
            // Assigning Type runs ChangeType through its setter only when it differs from the
            // current Type; an unknown name gives null and no filtering.
            Type = Types.FirstOrDefault(t => t.Name == typeName);
        }

        /// <summary>
        /// There is no object-level error; messages come per property from the indexer.
        /// </summary>
        public string Error => string.Empty;
        public string this[string columnName]
        {
            get
            {
                string result = string.Empty;
                // Names not listed fall through to an empty string, meaning no error.
                switch (columnName)
                {
                    case "Model":
                        // Each Validate method returns true when the value is invalid and is
                        // passed to ValidateProperty together with its message.
                        result = ValidateProperty(nameof(Model), () => ValidateModel(), "Name is required.");
                        break;
                    case "SelectedControlType":
                        result = ValidateProperty(nameof(SelectedControlType), () => ValidateSelectedControlType(), "Control type is required.");
                        break;
                    case "Type":
                        result = ValidateProperty(nameof(Type), () => ValidateType(), "Compressor type is required.");
                        break;
                    case "UnloadPowerPercent":
                        result = ValidateProperty(nameof(UnloadPowerPercent), () => ValidateUnloadPowerPercent(), "Unload power percent must be between 0 and 100.");
                        break;
                    case "BlowDownCycleTime":
                        result = ValidateProperty(nameof(BlowDownCycleTime), () => ValidateBlowDownCycleTime(), "Blow Down / Cycle Time must be at least 1.");
                        break;
                    case "SystemVolume":
                        result = ValidateProperty(nameof(SystemVolume), () => ValidateSystemVolume(), "System volume must be at least 10.");
                        break;
                }
                return result;
            }
        }

        private bool ValidateModel()
        {
            return string.IsNullOrWhiteSpace(Model);
        }

        private bool ValidateSelectedControlType()
        {
            // Checks the ControlType string rather than the selected object, so a name loaded from
            // a stored control counts as valid even with nothing selected.
            return string.IsNullOrWhiteSpace(ControlType);
        }

        private bool ValidateType()
        {
            // Rejects the placeholder's name as well as blank text.
            return string.IsNullOrWhiteSpace(CompressorType) || CompressorType == "Type";
        }

        private bool ValidateUnloadPowerPercent()
        {
            // 0 and 100 are both accepted; -0.5 and 100.5 fail.
            return UnloadPowerPercent < 0 || UnloadPowerPercent > 100;
        }

        private bool ValidateBlowDownCycleTime()
        {
            // 1 passes and 0.5 fails.
            return BlowDownCycleTime < 1;
        }

        private bool ValidateSystemVolume()
        {
            // 10 passes and 9.99 fails.
            return SystemVolume < 10;
        }

        public void RemoveControl()
        {
            // The model passes itself as both sender and argument, so a handler gets it without
            // casting the sender.
            OnRemoveCompressorControlClicked(this);
        }

        public void CopyControl()
        {
            OnCopyCompressorControlClicked(this);
        }

        public void ChangeColor()
        {
            OnColorSelectorClicked(this);
        }

        protected virtual void OnRemoveCompressorControlClicked(CompressorControlViewModel e)
        {
            RemoveCompressorControlClicked?.Invoke(this, e);
        }

        protected virtual void OnCopyCompressorControlClicked(CompressorControlViewModel e)
        {
            CopyCompressorControlClicked?.Invoke(this, e);
        }

        protected virtual void OnColorSelectorClicked(CompressorControlViewModel e)
        {
            ColorSelectorClicked?.Invoke(this, e);
        }
    }
}
