/*
 * Computes a required actual flow from a required standard flow. It multiplies the flow by 14.5
 * and divides by a net pressure: site pressure from an elevation lookup, less the inlet filter
 * drop, less a vapor pressure from a temperature lookup scaled by relative humidity. The result is
 * then corrected for ambient temperature. Inputs are CalculatorInput rows in a name-keyed
 * dictionary, and outputs are decimals in a second dictionary whose four fixed keys back the
 * output properties. InitializeAsync must run after construction: it sets Header, Type and Types,
 * loads both lookups, then calculates. Every input change goes through Calculate, which fills or
 * resets all outputs and raises OutputChanged; GetCalculator writes the state back into the
 * Calculator it was built from.
 */
namespace Belranor.AirSuite.Service.Models.Calculators
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Core.CalculatorModels;
    using Core.LibraryModels;
    using Services.Interfaces;
    using static Core.DefaultDecimal;

    public class AmbientAtmosphericPressure : ICalculator
    {
        private static readonly decimal StandardTemperature = 68;

        private static readonly decimal StandardAtmosphericPressure = 14.5m;

        private static readonly decimal DryAirRh = 0;

        private static readonly decimal SaturatedVaporPressure = 0.0886m;

        /// <summary>
        /// The Calculator passed in is kept and mutated by GetCalculator, so any caller holding it
        /// sees each save.
        /// </summary>
        private readonly Core.CalculatorModels.Calculator _calculator;

        private readonly ILookupVaporPressureService _vaporPressureService;

        private readonly ILookupElevationPressureService _elevationPressureService;

        public AmbientAtmosphericPressure(
            ILookupVaporPressureService vaporPressureService,
            ILookupElevationPressureService elevationPressureService,
            Core.CalculatorModels.Calculator calculator)
        {
            _vaporPressureService = vaporPressureService;
            _elevationPressureService = elevationPressureService;

            _calculator = calculator;

            // With stored inputs, the dictionary holds the same CalculatorInput objects as
            // calculator.Inputs, so edits here change those rows. Two inputs with the same
            // InputName make ToDictionary throw ArgumentException.
            if (calculator.Inputs != null)
            {
                InputElements = calculator.Inputs.ToDictionary(x => x.InputName, y => y);
            }
            else
            {
                // A new calculator gets exactly the five names the input properties read; leaving
                // one out would make its property throw KeyNotFoundException.
                InputElements = new Dictionary<string, CalculatorInput>();
                AddInput("RequiredStandardFlow");
                AddInput("AmbientTemperature");
                AddInput("Elevation");
                AddInput("InletFilterPressureDrop");
                AddInput("AmbientRelativeHumidity");
            }

            // Each summary setter raises CalculatorSummaryChanged, but no handler can be attached
            // yet, so these assignments reach no listener.
            Name = calculator.Name;
            PerformedBy = calculator.PerformedBy;
            CalculationDate = calculator.CalculationDate;
            Description = calculator.Description;
            Memo = calculator.Memo;
            Site = calculator.Site;

            // Outputs start at UnsetValue under the four keys the output properties use. The key
            // set never changes after this; only values are written.
            OutputElements = new Dictionary<string, decimal>
            {
                { "RequiredAcfm", UnsetValue },
                { "AmbientAtmosphericPressure", UnsetValue },
                { "CalculatedInletFilterPressureDrop", UnsetValue },
                { "AmbientSaturatedVaporPressure", UnsetValue },
            };
        }

        /// <summary>
        /// Starting from an AcfmToScfm calculator, only relative humidity and the summary fields
        /// carry over. The other inputs keep whatever new CalculatorInput(key) gives them.
        /// </summary>
        public AmbientAtmosphericPressure(
            ILookupVaporPressureService vaporPressureService,
            ILookupElevationPressureService elevationPressureService,
            AcfmToScfm calculator)
            : this(vaporPressureService, elevationPressureService, new Core.CalculatorModels.Calculator())
        {
            // UpdateUnitInput runs Calculate straight away, so output values are set or reset
            // here, before InitializeAsync is called.
            UpdateUnitInput("AmbientRelativeHumidity", calculator.InputAmbientRelativeHumidity);
            Name = calculator.Name;
            PerformedBy = calculator.PerformedBy;
            CalculationDate = calculator.CalculationDate;
            Description = calculator.Description;
            Memo = calculator.Memo;
        }

        public async Task InitializeAsync()
        {
            // Header, Type and Types are assigned before the first await, so they are in place
            // even while the lookups are still loading.
            Header = "Ambient Atmospheric Pressure";
            Type = Header;
            Types = new List<string>
            {
                Type,
                "Ambient Saturated Vapor Pressure",
            };

            await _vaporPressureService.InitializeAsync();
            await _elevationPressureService.InitializeAsync();

            // Outputs are worked out again from the inputs once the lookups are loaded.
            Calculate();
        }

        /// <summary>
        /// These are delegate properties rather than events, so assigning one replaces any handler
        /// already set.
        /// </summary>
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
        /// <summary>
        /// Each summary setter raises CalculatorSummaryChanged on every assignment, even when the
        /// value is unchanged.
        /// </summary>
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
        /// Input properties read straight from InputElements, so they reflect the latest row
        /// values, including those written by SetInputsBySite.
        /// </summary>
        public decimal InputRequiredScfm => InputElements["RequiredStandardFlow"].InputValue;

        public decimal InputAmbientTemperature => InputElements["AmbientTemperature"].InputValue;

        public decimal InputElevation => InputElements["Elevation"].InputValue;

        public decimal InputInletFilterPressureDrop => InputElements["InletFilterPressureDrop"].InputValue;

        public decimal InputAmbientRelativeHumidity => InputElements["AmbientRelativeHumidity"].InputValue;

        /// <summary>
        /// Output properties index OutputElements by the fixed keys set in the constructor, and
        /// their private setters let only this class write them.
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

        /// <summary>
        /// Writing the same value returns early, so Calculate and OutputChanged run only on a real
        /// change. An unknown key throws KeyNotFoundException.
        /// </summary>
        public void UpdateUnitInput(string key, decimal value)
        {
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
        /// The checks run in this order and stop at the first one that fails.
        /// </summary>
        public bool IsValid()
        {
            return RequiredScfmIsValid()
                   && AmbientTemperatureIsValid()
                   && ElevationIsValid()
                   && InletFilterPressureDropIsValid()
                   && AmbientRelativeHumidityIsValid();
        }

        /// <summary>
        /// Each rule but elevation, which may be zero, is strictly greater than zero, so a zero value
        /// for any other input makes IsValid false and clears the outputs.
        /// </summary>
        public bool RequiredScfmIsValid()
        {
            return InputRequiredScfm > 0;
        }

        public bool AmbientTemperatureIsValid()
        {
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

        /// <summary>
        /// OutputChanged fires on both branches, so listeners refresh after a clear as well as
        /// after a new result.
        /// </summary>
        public void Calculate()
        {
            if (IsValid() == false)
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
            // The cast to int drops the fraction toward zero before the lookup, so a temperature
            // of 72.9 reads the entry for 72. Elevation is truncated the same way below.
            var vaporPressure = _vaporPressureService.GetByTemperature((int)InputAmbientTemperature);
            // Relative humidity is taken as a percentage: a looked-up pressure of 0.5 at humidity
            // 50 gives 0.25.
            OutputAmbientSaturatedVaporPressure = vaporPressure * (InputAmbientRelativeHumidity / 100);
            OutputAmbientAtmosphericPressure = _elevationPressureService.GetByElevation((int)InputElevation);
            // The input drop is divided by 27.68, so 27.68 becomes 1 and 13.84 becomes 0.5.
            OutputInletFilterPressureDrop = InputInletFilterPressureDrop / 27.68m;
            // All three pressures are set before this point because the formula below reads them
            // back through the output properties. With pressure 14.5, drop 1 and vapor 0.25, the
            // divisor is 13.25.
            var scfmRhs = InputRequiredScfm * 14.5m;
            // The temperature goes to Rankine (+460) and is divided by 528, which is 68 °F in
            // Rankine. With scfm 100 (so scfmRhs 1450), pressure 14.5, both drops 0 and 68 °F, the
            // result is 1450 / 14.5 × 528 / 528 = 100.
            OutputRequiredAcfm =
                scfmRhs / (OutputAmbientAtmosphericPressure - OutputInletFilterPressureDrop
                                                            - OutputAmbientSaturatedVaporPressure)
                * (InputAmbientTemperature + 460) / 528;
        }

        private void ClearOutput()
        {
            // Keys are copied to a list first so the loop does not enumerate the dictionary it
            // writes to. Every output, RequiredAcfm included, goes back to UnsetValue.
            foreach (var key in OutputElements.Keys.ToList())
            {
                OutputElements[key] = UnsetValue;
            }
        }

        /// <summary>
        /// The shared fields, inputs and outputs are written.
        /// The same Calculator instance passed in is mutated and returned.
        /// </summary>
        public Core.CalculatorModels.Calculator GetCalculator()
        {
            _calculator.Name = Name;
            _calculator.PerformedBy = PerformedBy;
            _calculator.CalculationDate = CalculationDate;
            _calculator.Description = Description;
            _calculator.Memo = Memo;
            _calculator.SiteId = Site?.Id;
            _calculator.CalculatorTypeId = (int)CalculatorTypes.AmbientAtmosphericPressure;
            // Inputs are saved as the same CalculatorInput objects held here, not as copies.
            _calculator.Inputs = InputElements.Values.ToList();
            // Outputs are saved by name; rows already stored are updated in place.
            _calculator.Outputs = OutputElements.Select(x => _calculator.Outputs?.FirstOrDefault(y => y.OutputName == x.Key)
                ?? new CalculatorOutput(_calculator.Id, _calculator.ProjectId, x.Key, x.Value)).ToList();
            // Rows found by name still hold the previous save's values, so this loop writes the
            // current value into every row. On a first save, when Outputs is null, every row is
            // new.
            foreach (var output in _calculator.Outputs) output.OutputValue = OutputElements[output.OutputName];

            return _calculator;
        }

        /// <summary>
        /// Dictionary.Add throws ArgumentException if the key is already registered.
        /// </summary>
        private void AddInput(string key)
        {
            InputElements.Add(key, new CalculatorInput(key));
        }

        /// <summary>
        /// Returns the paired ambient calculator (see Types) with copies of its inputs.
        /// </summary>
        public ICalculator SwapType()
        {
            // The new calculator gets new CalculatorInput objects built from these rows, so its
            // edits do not reach this calculator's inputs.
            var calculator = new AmbientSaturatedVaporPressure(_vaporPressureService, _elevationPressureService,
                new Core.CalculatorModels.Calculator { Inputs = InputElements.Values.Select(x => new CalculatorInput(x)).ToList() })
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
            // Values are written straight into the rows instead of through UpdateUnitInput, so
            // Calculate runs once for all three rather than once per field.
            InputElements["Elevation"].InputValue = site.Elevation;
            InputElements["AmbientTemperature"].InputValue = site.AmbientTemperature;
            InputElements["AmbientRelativeHumidity"].InputValue = site.Humidity;

            // Outputs are recalculated before InputChanged fires, so handlers see results that
            // match the new site inputs.
            Calculate();
            InputChanged?.Invoke(this, null);
        }

        public Site Site { get; set; }

        /// <summary>
        /// The copy gets copies of the CalculatorInput objects, so saving it leaves the original's
        /// stored rows alone; as in StorageSizingKnownVolumeCfm.Copy.
        /// </summary>
        public ICalculator Copy()
        {
            // The object initializer assigns InputElements after the constructor has run,
            // replacing its five default rows; this works because the private setter is reachable
            // inside the class. Memo is cleared, CalculationDate becomes today, and PerformedBy
            // and Site keep the empty Calculator's values.
            var calculator = new AmbientAtmosphericPressure(_vaporPressureService, _elevationPressureService,
                new Core.CalculatorModels.Calculator())
            {
                Name = this.Name,
                InputElements = this.InputElements.ToDictionary(x => x.Key, y => new CalculatorInput(y.Value)),
                CalculationDate = DateTime.Today,
                Memo = null,
                Description = this.Description
            };
            // InitializeAsync sets Header, Type and Types on the copy and computes its outputs
            // from the copied inputs.
            _ = calculator.InitializeAsync();
            return calculator;
        }
    }
}
