/*
 * Holds the same inputs, output keys, validation and SetOutput formula as
 * AmbientAtmosphericPressure. It turns a required standard flow into a required actual flow
 * through an elevation pressure lookup, a temperature vapor pressure lookup, the inlet filter drop
 * and a temperature correction. It differs in Header, in the order of Types, in the
 * CalculatorTypeId it stores, and in its AcfmToScfm constructor, which copies summary fields only.
 * The call order is the same: construct, then InitializeAsync to load the lookups and calculate.
 * Input changes then run Calculate and OutputChanged, and GetCalculator writes everything back
 * into the Calculator passed in.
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

    public class AmbientSaturatedVaporPressure : ICalculator
    {
        private static readonly decimal StandardTemperature = 68;

        private static readonly decimal StandardAtmosphericPressure = 14.5m;

        private static readonly decimal DryAirRh = 0;

        private static readonly decimal SaturatedVaporPressure = 0.0886m;

        /// <summary>
        /// This is the object GetCalculator fills and returns, so it is shared with whoever created
        /// this calculator.
        /// </summary>
        private readonly Core.CalculatorModels.Calculator _calculator;

        private readonly ILookupVaporPressureService _vaporPressureService;

        private readonly ILookupElevationPressureService _elevationPressureService;

        public AmbientSaturatedVaporPressure(
            ILookupVaporPressureService vaporPressureService,
            ILookupElevationPressureService elevationPressureService,
            Core.CalculatorModels.Calculator calculator)
        {
            _vaporPressureService = vaporPressureService;
            _elevationPressureService = elevationPressureService;

            _calculator = calculator;

            // Stored inputs are indexed by InputName and keep their object identity, so changing a
            // value here changes the stored row. A repeated InputName makes ToDictionary throw
            // ArgumentException.
            if (calculator.Inputs != null)
            {
                InputElements = calculator.Inputs.ToDictionary(x => x.InputName, y => y);
            }
            else
            {
                // The five names added here are the ones every input property and SetInputsBySite
                // index. Renaming one breaks those lookups with KeyNotFoundException.
                InputElements = new Dictionary<string, CalculatorInput>();
                AddInput("RequiredStandardFlow");
                AddInput("AmbientTemperature");
                AddInput("Elevation");
                AddInput("InletFilterPressureDrop");
                AddInput("AmbientRelativeHumidity");
            }

            // The summary setters fire CalculatorSummaryChanged, which has no subscribers during
            // construction, so nothing is notified.
            Name = calculator.Name;
            PerformedBy = calculator.PerformedBy;
            CalculationDate = calculator.CalculationDate;
            Description = calculator.Description;
            Memo = calculator.Memo;
            Site = calculator.Site;

            // These four keys are fixed for the life of the object; the output properties and
            // ClearOutput only ever change the values under them.
            OutputElements = new Dictionary<string, decimal>
            {
                { "RequiredAcfm", UnsetValue },
                { "AmbientAtmosphericPressure", UnsetValue },
                { "CalculatedInletFilterPressureDrop", UnsetValue },
                { "AmbientSaturatedVaporPressure", UnsetValue },
            };
        }

        /// <summary>
        /// Only Name, PerformedBy, CalculationDate, Description and Memo come from the AcfmToScfm
        /// calculator. Every input keeps the value its new CalculatorInput row starts with.
        /// </summary>
        public AmbientSaturatedVaporPressure(
            ILookupVaporPressureService vaporPressureService,
            ILookupElevationPressureService elevationPressureService,
            AcfmToScfm calculator)
            : this(vaporPressureService, elevationPressureService, new Core.CalculatorModels.Calculator())
        {
            Name = calculator.Name;
            PerformedBy = calculator.PerformedBy;
            CalculationDate = calculator.CalculationDate;
            Description = calculator.Description;
            Memo = calculator.Memo;
        }

        public async Task InitializeAsync()
        {
            // Type equals Header, and Types lists it first with the paired ambient calculator
            // second.
            Header = "Ambient Saturated Vapor Pressure";
            Type = Header;
            Types = new List<string>
            {
                Type,
                "Ambient Atmospheric Pressure",
            };

            // Both lookup services are loaded before Calculate, because SetOutput reads from them.
            await _vaporPressureService.InitializeAsync();
            await _elevationPressureService.InitializeAsync();

            // Outputs are worked out again from the inputs once the lookups are loaded.
            Calculate();
        }

        /// <summary>
        /// Assigning these delegate properties replaces any earlier handler instead of adding one.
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
        /// Every assignment raises CalculatorSummaryChanged, whether or not the value differs.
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
        /// Each input property is a live read of its row in InputElements; nothing is cached.
        /// </summary>
        public decimal InputRequiredScfm => InputElements["RequiredStandardFlow"].InputValue;

        public decimal InputAmbientTemperature => InputElements["AmbientTemperature"].InputValue;

        public decimal InputElevation => InputElements["Elevation"].InputValue;

        public decimal InputInletFilterPressureDrop => InputElements["InletFilterPressureDrop"].InputValue;

        public decimal InputAmbientRelativeHumidity => InputElements["AmbientRelativeHumidity"].InputValue;

        /// <summary>
        /// The private setters write into OutputElements under the fixed keys, so the dictionary
        /// and the properties always agree.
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
        /// An unchanged value returns before Calculate, so no OutputChanged is raised for it. A key
        /// that was never registered throws KeyNotFoundException.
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
        /// Evaluation stops at the first failing check, in the order listed.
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
        /// Each check but elevation, which may be zero, requires a value strictly greater than
        /// zero. A zero in any other input clears all outputs.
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
        /// OutputChanged is raised whether outputs were computed or reset.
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
            // Temperature is truncated to an int before the lookup, so 59.7 reads the entry for
            // 59. The same truncation applies to elevation below.
            var lhs = _vaporPressureService.GetByTemperature((int)InputAmbientTemperature);
            // Humidity is divided by 100: a looked-up value of 0.4 at humidity 25 gives 0.1.
            OutputAmbientSaturatedVaporPressure = lhs * (InputAmbientRelativeHumidity / 100);
            OutputAmbientAtmosphericPressure = _elevationPressureService.GetByElevation((int)InputElevation);
            // Dividing by 27.68 turns an input of 55.36 into 2.
            OutputInletFilterPressureDrop = InputInletFilterPressureDrop / 27.68m;
            // The pressures above are assigned first because the next statement reads them back
            // from OutputElements. With site pressure 14.2, drop 2 and vapor 0.1, the divisor is
            // 12.1.
            var scfmRhs = InputRequiredScfm * 14.5m;
            // The temperature is in Rankine (+460), divided by 528 (68 °F). With scfm 100,
            // pressure 14.5, zero drops and 68 °F, the result is 1450 / 14.5 = 100.
            OutputRequiredAcfm =
                scfmRhs / (OutputAmbientAtmosphericPressure - OutputInletFilterPressureDrop
                                                            - OutputAmbientSaturatedVaporPressure)
                * (InputAmbientTemperature + 460) / 528;
        }

        private void ClearOutput()
        {
            // The key list is snapshotted before writing, so the loop is not enumerating the
            // dictionary it changes. All four outputs end at UnsetValue.
            foreach (var key in OutputElements.Keys.ToList())
            {
                OutputElements[key] = UnsetValue;
            }
        }

        /// <summary>
        /// Inputs, outputs and descriptive fields are saved. The same _calculator instance
        /// is mutated and returned.
        /// </summary>
        public Core.CalculatorModels.Calculator GetCalculator()
        {
            _calculator.Name = Name;
            _calculator.PerformedBy = PerformedBy;
            _calculator.CalculationDate = CalculationDate;
            _calculator.Description = Description;
            _calculator.Memo = Memo;
            _calculator.SiteId = Site?.Id;
            _calculator.CalculatorTypeId = (int)CalculatorTypes.AmbientSaturatedVaporPressure;
            // The saved input list holds this calculator's own CalculatorInput objects.
            _calculator.Inputs = InputElements.Values.ToList();
            // Outputs are saved by name; rows already stored are updated in place.
            _calculator.Outputs = OutputElements.Select(x => _calculator.Outputs?.FirstOrDefault(y => y.OutputName == x.Key)
                ?? new CalculatorOutput(_calculator.Id, _calculator.ProjectId, x.Key, x.Value)).ToList();
            // Outputs matched from an earlier save keep their old values until this loop writes
            // the current ones into every row.
            foreach (var output in _calculator.Outputs) output.OutputValue = OutputElements[output.OutputName];

            return _calculator;
        }

        private void AddInput(string key)
        {
            // A second call with the same key throws ArgumentException from Dictionary.Add.
            InputElements.Add(key, new CalculatorInput(key));
        }

        /// <summary>
        /// Returns the paired ambient calculator (see Types) with copies of its inputs.
        /// </summary>
        public ICalculator SwapType()
        {
            // Inputs are rebuilt through the CalculatorInput copy constructor, so later edits in
            // the new calculator leave this one's rows unchanged.
            var calculator = new AmbientAtmosphericPressure(_vaporPressureService, _elevationPressureService,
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
            // All three site values are written before a single Calculate, bypassing
            // UpdateUnitInput and its per-field recalculation.
            InputElements["Elevation"].InputValue = site.Elevation;
            InputElements["AmbientTemperature"].InputValue = site.AmbientTemperature;
            InputElements["AmbientRelativeHumidity"].InputValue = site.Humidity;

            // Calculate runs first and InputChanged second, so handlers read outputs already based
            // on the site values.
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
            // InputElements set in the initializer replaces the five default rows the constructor
            // added; the private setter is usable here because this is the same class.
            // CalculationDate becomes today and Memo is cleared, while PerformedBy and Site come
            // from the empty Calculator.
            var calculator = new AmbientSaturatedVaporPressure(_vaporPressureService, _elevationPressureService,
                new Core.CalculatorModels.Calculator())
            {
                Name = this.Name,
                InputElements = this.InputElements.ToDictionary(x => x.Key, y => new CalculatorInput(y.Value)),
                CalculationDate = DateTime.Today,
                Memo = null,
                Description = this.Description
            };
            // The copy's Header, Type and Types are set, and its outputs are worked out from the
            // copied inputs by InitializeAsync.
            _ = calculator.InitializeAsync();
            return calculator;
        }
    }
}
