/*
 * Converts a required standard flow into the flow needed at site conditions for storage sizing. It
 * looks up saturated vapor pressure by temperature and atmospheric pressure by elevation,
 * subtracts vapor pressure and the scaled filter drop from that pressure, and scales by absolute
 * temperature. Inputs and outputs are plain decimals in two dictionaries keyed by name, and the
 * typed properties only index into them. InitializeAsync sets the header and type names, loads
 * both lookup services and then recalculates. Calculate either fills or clears every output and
 * raises OutputChanged; GetCalculator writes the state back onto the Calculator model it was
 * given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Belranor.AirSuite.Core;
using Belranor.AirSuite.Core.CalculatorModels;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Service.Services.Interfaces;

namespace Belranor.AirSuite.Service.Models.Calculators
{
    public class StorageSizingKnownFlowCfm : ICalculator
    {
        /// <summary>
        /// The model passed in is kept and updated in place by GetCalculator, so saving reuses its
        /// Id and ProjectId.
        /// </summary>
        private readonly Calculator _calculator;
        private readonly ILookupVaporPressureService _vaporPressureService;
        private readonly ILookupElevationPressureService _elevationPressureService;

        private static readonly decimal StandardTemperature = 68m;
        private static readonly decimal StandardAtmosphericPressure = 14.5m;
        private static readonly decimal DryAirRh = 0m;
        private static readonly decimal SaturatedVaporPressure = 0.0886m;

        public StorageSizingKnownFlowCfm(ILookupVaporPressureService vaporPressureService,
            ILookupElevationPressureService elevationPressureService, Calculator calculator)
        {
            _vaporPressureService = vaporPressureService;
            _elevationPressureService = elevationPressureService;
            _calculator = calculator;

            if (calculator.Inputs != null)
            {
                // The dictionary holds the model's own CalculatorInput objects, so edits to input
                // values reach the model's list. Two inputs with the same InputName make
                // ToDictionary throw ArgumentException.
                InputElements = calculator.Inputs.ToDictionary(x => x.InputName, y => y);
            }
            else
            {
                InputElements = new Dictionary<string, CalculatorInput>();
                AddInput("RequiredStandardFlow");
                AddInput("AmbientTemperature");
                AddInput("Elevation");
                AddInput("InletFilterPressureDrop");
                AddInput("AmbientRelativeHumidity");
            }

            // Each of these setters raises CalculatorSummaryChanged, but no handler can be
            // attached during construction. Site uses a plain auto-property and raises nothing.
            Name = calculator.Name;
            PerformedBy = calculator.PerformedBy;
            CalculationDate = calculator.CalculationDate;
            Description = calculator.Description;
            Memo = calculator.Memo;
            Site = calculator.Site;

            // All four output keys exist from the start with unset values, so the output
            // properties can be read before any Calculate.
            OutputElements = new Dictionary<string, decimal>
            {
                { "RequiredAcfm", DefaultDecimal.UnsetValue },
                { "AmbientAtmosphericPressure", DefaultDecimal.UnsetValue },
                { "CalculatedInletFilterPressureDrop", DefaultDecimal.UnsetValue },
                { "AmbientSaturatedVaporPressure", DefaultDecimal.UnsetValue }
            };
        }

        public StorageSizingKnownFlowCfm(ILookupVaporPressureService vaporPressureService,
            ILookupElevationPressureService elevationPressureService,
            AcfmToScfm calculator) : this(
            vaporPressureService,
            elevationPressureService,
            new Calculator())
        {
            // Only the five summary fields carry over from the conversion calculator; inputs start
            // empty and Site is not copied.
            Name = calculator.Name;
            PerformedBy = calculator.PerformedBy;
            CalculationDate = calculator.CalculationDate;
            Description = calculator.Description;
            Memo = calculator.Memo;
        }

        public async Task InitializeAsync()
        {
            // Header, Type and Types are assigned before the first await, so they are set by the
            // time a caller that does not await gets control back.
            Header = "Storage Sizing Known Flow Rate - CFM";
            Type = Header;
            Types = new List<string> { Type, "Storage Sizing Known Event Volume - Cubic Feet" };

            await _vaporPressureService.InitializeAsync();
            await _elevationPressureService.InitializeAsync();

            // Outputs are worked out again from the inputs once the lookups are loaded.
            Calculate();
        }

        public EventHandler OutputChanged { get; set; }
        public EventHandler InputChanged { get; set; }
        public event EventHandler<EventArgs> CalculatorSummaryChanged;
        private void OnCalculatorSummaryChanged() => CalculatorSummaryChanged?.Invoke(this, EventArgs.Empty);
        public DateTime DateAdded { get; set; }

        public string Header { get; private set; }
        public string Type { get; private set; }
        public IList<string> Types { get; private set; }
        public IDictionary<string, CalculatorInput> InputElements { get; private set; }
        public IDictionary<string, decimal> OutputElements { get; private set; }
        private string _name;
        public string Name { get => _name; set { _name = value; OnCalculatorSummaryChanged(); } }
        private string _performedBy;
        public string PerformedBy { get => _performedBy; set { _performedBy = value; OnCalculatorSummaryChanged(); } }
        private DateTime _calculationDate;
        public DateTime CalculationDate { get => _calculationDate; set { _calculationDate = value; OnCalculatorSummaryChanged(); } }
        private string _description;
        public string Description { get => _description; set { _description = value; OnCalculatorSummaryChanged(); } }
        private string _memo;
        public string Memo { get => _memo; set { _memo = value; OnCalculatorSummaryChanged(); } }

        /// <summary>
        /// Each input property reads the dictionary on every access, and a missing key throws
        /// KeyNotFoundException.
        /// </summary>
        public decimal InputRequiredScfm => InputElements["RequiredStandardFlow"].InputValue;
        public decimal InputAmbientTemperature => InputElements["AmbientTemperature"].InputValue;
        public decimal InputElevation => InputElements["Elevation"].InputValue;
        public decimal InputInletFilterPressureDrop => InputElements["InletFilterPressureDrop"].InputValue;
        public decimal InputAmbientRelativeHumidity => InputElements["AmbientRelativeHumidity"].InputValue;
        /// <summary>
        /// Output setters are private, so only SetOutput and ClearOutput change outputs.
        /// </summary>
        public decimal OutputRequiredAcfm
        {
            get => OutputElements["RequiredAcfm"];
            private set => OutputElements["RequiredAcfm"] = value;
        }
        public decimal OutputAmbientAtmosphericPressure
        {
            get => OutputElements["AmbientAtmosphericPressure"];
            private set => OutputElements["AmbientAtmosphericPressure"] = value;
        }

        public decimal OutputInletFilterPressureDrop
        {
            get => OutputElements["CalculatedInletFilterPressureDrop"];
            private set => OutputElements["CalculatedInletFilterPressureDrop"] = value;
        }

        public decimal OutputAmbientSaturatedVaporPressure
        {
            get => OutputElements["AmbientSaturatedVaporPressure"];
            private set => OutputElements["AmbientSaturatedVaporPressure"] = value;
        }

        public void UpdateUnitInput(string key, decimal value)
        {
            // An unchanged value returns early, with no Calculate and no OutputChanged. Setting
            // Elevation to 500 twice recalculates only once.
            if (InputElements[key].InputValue == value)
            {
                return;
            }

            InputElements[key].InputValue = value;
            Calculate();
        }

        /// <summary>
        /// Inputs and outputs here are plain numbers with no unit objects, so no unit name is shown.
        /// </summary>
        public string GetUnitDisplayName(string propertyName)
        {
            return string.Empty;
        }

        /// <summary>
        /// Every input but elevation, which may be zero, must be strictly positive, so zero filter
        /// drop or zero humidity make the result invalid.
        /// </summary>
        public bool IsValid()
        {
            return RequiredScfmIsValid()
                && AmbientTemperatureIsValid()
                && ElevationIsValid()
                && InletFilterPressureDropIsValid()
                && AmbientRelativeHumidityIsValid();
        }

        public bool RequiredScfmIsValid()
        {
            return InputRequiredScfm > 0;
        }

        public bool AmbientTemperatureIsValid()
        {
            // A temperature of 0 or below fails validation.
            return InputAmbientTemperature > 0;
        }

        public bool ElevationIsValid()
        {
            return InputElevation >= 0;
        }

        public bool InletFilterPressureDropIsValid()
        {
            return InputInletFilterPressureDrop > 0;
        }

        public bool AmbientRelativeHumidityIsValid()
        {
            return InputAmbientRelativeHumidity > 0;
        }

        public void Calculate()
        {
            // Invalid input clears all outputs rather than leaving the last results, and
            // OutputChanged fires in both branches.
            if (!IsValid())
            {
                ClearOutput();
            }
            else
            {
                SetOutput();
            }

            OutputChanged?.Invoke(this, null);
        }

        private void SetOutput()
        {
            // The temperature is truncated toward zero for the lookup, so 70.9 looks up 70.
            var vaporSaturationPressure = _vaporPressureService.GetByTemperature((int)InputAmbientTemperature);

            // Humidity is a percentage, so 50 scales the looked-up pressure by 0.5.
            OutputAmbientSaturatedVaporPressure = vaporSaturationPressure
                * (InputAmbientRelativeHumidity / 100);

            // Elevation is truncated the same way: 1250.7 looks up 1250.
            OutputAmbientAtmosphericPressure = _elevationPressureService.GetByElevation((int)InputElevation);
            // The filter drop is divided by 27.68 before it is subtracted from atmospheric
            // pressure, so 2.768 becomes 0.1.
            OutputInletFilterPressureDrop = InputInletFilterPressureDrop / 27.68m;

            // Despite its name, this is the numerator of the pressure ratio: 1000 scfm gives
            // 14500. If the three subtracted terms below equal the looked-up pressure, the decimal
            // division throws DivideByZeroException; if they exceed it, the result is negative.
            var scfmToCfmMultiplier = InputRequiredScfm * 14.5m;

            // Flow is scaled by partial dry-air pressure and absolute temperature: (T+460)/528
            // equals 1 at 68 °F. For example, 1000 scfm at 14.0, 0.5 and 0.25 at 70 °F gives
            // 14500/13.25*530/528, which is about 1098.
            OutputRequiredAcfm = scfmToCfmMultiplier
                                 / (OutputAmbientAtmosphericPressure
                                    - OutputInletFilterPressureDrop
                                    - OutputAmbientSaturatedVaporPressure)
                                 * (InputAmbientTemperature + 460) / 528;
        }

        private void ClearOutput()
        {
            // The loop runs over a snapshot of the keys, so it does not depend on enumerating the
            // dictionary it writes to.
            foreach (var key in OutputElements.Keys.ToList())
            {
                OutputElements[key] = DefaultDecimal.UnsetValue;
            }
        }

        /// <summary>
        /// Copies the summary fields, site id, type and inputs onto the kept model, then reconciles
        /// its output rows with OutputElements.
        /// </summary>
        public Calculator GetCalculator()
        {
            _calculator.Name = Name;
            _calculator.PerformedBy = PerformedBy;
            _calculator.CalculationDate = CalculationDate;
            _calculator.Description = Description;
            _calculator.Memo = Memo;
            // A missing Site saves a null SiteId.
            _calculator.SiteId = Site?.Id;
            _calculator.CalculatorTypeId = (int)CalculatorTypes.StorageSizingKnownFlowCfm;
            // The list holds the same input objects as the dictionary.
            _calculator.Inputs = InputElements.Values.ToList();
            // Outputs are saved by name; rows already stored are updated in place.
            _calculator.Outputs = OutputElements.Select(x => _calculator.Outputs?.FirstOrDefault(y => y.OutputName == x.Key)
                ?? new CalculatorOutput(_calculator.Id, _calculator.ProjectId, x.Key, x.Value)).ToList();
            // Reused rows still hold the values from their last save, so every row is overwritten
            // with the current output. Stored rows whose names are not in OutputElements drop out
            // of the list.
            foreach (var output in _calculator.Outputs) output.OutputValue = OutputElements[output.OutputName];
            return _calculator;
        }

        private void AddInput(string key)
        {
            // A new empty input; adding a key twice makes Add throw ArgumentException.
            InputElements.Add(key, new CalculatorInput(key));
        }

        /// <summary>
        /// Returns the paired storage calculator with copies of its inputs.
        /// </summary>
        public ICalculator SwapType()
        {
            // Inputs go through the CalculatorInput copy constructor, so the two calculators do
            // not share input objects. Site is not carried over.
            var calculator = new StorageSizingKnownVolumeCfm(_vaporPressureService, _elevationPressureService,
                new Calculator { Inputs = InputElements.Values.Select(x => new CalculatorInput(x)).ToList() })
            {
                Name = Name,
                PerformedBy = PerformedBy,
                CalculationDate = CalculationDate,
                Description = Description,
                Memo = Memo
            };
            // Header, Type and Types come from InitializeAsync; the lookups are loaded already.
            _ = calculator.InitializeAsync();
            return calculator;
        }

        public void SetInputsBySite(CurrentSiteConditions site)
        {
            // These three inputs are written directly, which skips UpdateUnitInput's equality
            // check, so Calculate always runs. OutputChanged fires inside Calculate, before
            // InputChanged.
            InputElements["Elevation"].InputValue = site.Elevation;
            InputElements["AmbientTemperature"].InputValue = site.AmbientTemperature;
            InputElements["AmbientRelativeHumidity"].InputValue = site.Humidity;

            Calculate();
            InputChanged?.Invoke(this, null);
        }

        /// <summary>
        /// Only Site.Id is read when saving.
        /// </summary>
        public Site Site { get; set; }

        /// <summary>
        /// The copy gets copies of the CalculatorInput objects, so saving it leaves the original's
        /// stored rows alone; as in StorageSizingKnownVolumeCfm.Copy.
        /// </summary>
        public ICalculator Copy()
        {
            // Starting from a new empty Calculator makes the copy save as new rows. The
            // initializer replaces the five empty inputs the constructor created, sets
            // CalculationDate to today and clears Memo. PerformedBy and Site are not carried over.
            var calculator = new StorageSizingKnownFlowCfm(_vaporPressureService, _elevationPressureService,
                new Calculator())
            {
                Name = this.Name,
                InputElements = this.InputElements.ToDictionary(x => x.Key, y => new CalculatorInput(y.Value)),
                CalculationDate = DateTime.Today,
                Memo = null,
                Description = this.Description
            };
            // The task is not awaited. Outputs are recomputed from the copied inputs once both
            // lookups have loaded.
            _ = calculator.InitializeAsync();
            return calculator;
        }
    }
}
