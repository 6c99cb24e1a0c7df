/*
 * Computes a required actual flow, plus the three pressures it depends on, from five inputs:
 * standard flow, ambient temperature, elevation, inlet filter drop and relative humidity. Inputs
 * sit in InputElements keyed by name, and results sit in OutputElements, where every key starts at
 * DefaultDecimal.UnsetValue. Nothing is calculated until InitializeAsync loads both lookup
 * services and calls Calculate. Calculate either fills the outputs through SetOutput or resets
 * them through ClearOutput, then raises OutputChanged. UpdateUnitInput and SetInputsBySite
 * recalculate after changing inputs, GetCalculator writes the state back into the wrapped
 * Calculator for saving, and SwapType moves the inputs into a StorageSizingKnownVolume.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Belranor.AirSuite.Core;
using Belranor.AirSuite.Core.CalculatorModels;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Repository;
using Belranor.AirSuite.Service.Services.Interfaces;

namespace Belranor.AirSuite.Service.Models.Calculators
{
    public class StorageSizingKnownFlow : ICalculator
    {
        /// <summary>
        /// The stored entity this object wraps. The constructor reads from it, and GetCalculator
        /// writes the current state back into this same instance, so its Id and ProjectId go onto
        /// any newly built output rows.
        /// </summary>
        private readonly Calculator _calculator;
        /// <summary>
        /// These lookup instances are passed on unchanged to calculators made by SwapType and Copy,
        /// so those calculators read the same tables.
        /// </summary>
        private readonly ILookupVaporPressureService _vaporPressureService;
        private readonly ILookupElevationPressureService _elevationPressureService;

        private static readonly decimal StandardTemperature = 68M; //F
        private static readonly decimal StandardAtmosphericPressure = 14.5M; //H
        private static readonly decimal DryAirRh = 0M; // I
        private static readonly decimal SaturatedVaporPressure = 0.0886M;

        /// <summary>
        /// Standard Cfm required
        /// S
        /// </summary>
        public decimal InputRequiredScfm => InputElements["RequiredStandardFlow"].InputValue;

        /// <summary>
        /// F
        /// </summary>
        public decimal InputAmbientTemperature => InputElements["AmbientTemperature"].InputValue;

        /// <summary>
        /// A
        /// </summary>
        public decimal InputElevation => InputElements["Elevation"].InputValue;

        /// <summary>
        /// Estimated
        /// </summary>
        public decimal InputInletFilterPressureDrop => InputElements["InletFilterPressureDrop"].InputValue;

        /// <summary>
        /// G
        /// </summary>
        public decimal InputAmbientRelativeHumidity => InputElements["AmbientRelativeHumidity"].InputValue;


        /// <summary>
        /// T
        /// </summary>
        public decimal OutputRequiredAcfm
        {
            get => OutputElements["RequiredAcfm"];
            private set => OutputElements["RequiredAcfm"] = value;
        }

        /// <summary>
        /// K
        /// </summary>
        public decimal OutputAmbientAtmosphericPressure
        {
            get => OutputElements["AmbientAtmosphericPressure"];
            private set => OutputElements["AmbientAtmosphericPressure"] = value;
        }

        /// <summary>
        /// N
        /// </summary>
        public decimal OutputInletFilterPressureDrop
        {
            get => OutputElements["CalculatedInletFilterPressureDrop"];
            private set => OutputElements["CalculatedInletFilterPressureDrop"] = value;
        }

        /// <summary>
        /// O
        /// </summary>
        public decimal OutputAmbientSaturatedVaporPressure
        {
            get => OutputElements["AmbientSaturatedVaporPressure"];
            private set => OutputElements["AmbientSaturatedVaporPressure"] = value;
        }

        /// <summary>
        /// When calculator.Inputs is set, its CalculatorInput objects are keyed by InputName and
        /// used directly, so later edits change those same objects; ToDictionary throws if two
        /// inputs share a name. Otherwise five empty inputs are created under the names the Input
        /// properties read. No outputs are calculated here: they stay unset until Calculate runs.
        /// </summary>
        public StorageSizingKnownFlow(ILookupVaporPressureService vaporPressureService,
                                      ILookupElevationPressureService elevationPressureService,
                                      Calculator calculator)
        {
            _vaporPressureService = vaporPressureService;
            _elevationPressureService = elevationPressureService;
            _calculator = calculator;



            if (calculator.Inputs != null)
            {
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

            // Each of these setters raises CalculatorSummaryChanged, but no handler can have
            // subscribed while the constructor is still running.
            Name = calculator.Name;
            PerformedBy = calculator.PerformedBy;
            CalculationDate = calculator.CalculationDate;
            Description = calculator.Description;
            Memo = calculator.Memo;
            Site = calculator.Site;

            // The four Output properties, ClearOutput and GetCalculator all use these key names.
            // Renaming one here alone would make the next Calculate throw KeyNotFoundException.
            OutputElements = new Dictionary<string, decimal>
            {
                {"RequiredAcfm", DefaultDecimal.UnsetValue },
                {"AmbientAtmosphericPressure", DefaultDecimal.UnsetValue },
                {"CalculatedInletFilterPressureDrop", DefaultDecimal.UnsetValue},
                {"AmbientSaturatedVaporPressure", DefaultDecimal.UnsetValue},
            };
        }

        /// <summary>
        /// Runs the main constructor with a fresh Calculator and then copies only the five summary
        /// fields from the AcfmToScfm. No inputs, outputs or Site are taken from it, and the
        /// summary setters fire twice.
        /// </summary>
        public StorageSizingKnownFlow(ILookupVaporPressureService vaporPressureService,
                                      ILookupElevationPressureService elevationPressureService,
                                      AcfmToScfm calculator) : this(vaporPressureService, elevationPressureService, calculator: new Calculator())
        {
            Name = calculator.Name;
            PerformedBy = calculator.PerformedBy;
            CalculationDate = calculator.CalculationDate;
            Description = calculator.Description;
            Memo = calculator.Memo;
        }

        /// <summary>
        /// Header, Type and Types are assigned before the first await, so they are already set when
        /// this method hands back its task, even if a lookup is still loading. Types lists this
        /// calculator's own header first and StorageSizingKnownVolume's header second.
        /// </summary>
        public async Task InitializeAsync()
        {
            Header = "Storage Sizing Known Event Flow Rate";
            Type = Header;
            Types = new List<string> { Type, "Storage Sizing Known Volume of Event" };

            await _vaporPressureService.InitializeAsync();
            await _elevationPressureService.InitializeAsync();

            // Outputs are worked out again from the inputs once the lookups are loaded.
            Calculate();
        }

        /// <summary>
        /// These are plain delegate properties rather than events, so assigning one replaces any
        /// handler already attached. Both are raised with null event args.
        /// </summary>
        public EventHandler OutputChanged { get; set; }
        public EventHandler InputChanged { get; set; }
        public event EventHandler<EventArgs> CalculatorSummaryChanged;
        /// <summary>
        /// Raised on every set of Name, PerformedBy, CalculationDate, Description or Memo, even
        /// when the new value equals the old one.
        /// </summary>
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
        /// An unknown key throws KeyNotFoundException. Writing the value an input already holds
        /// returns early, so neither Calculate nor OutputChanged runs. Any other value is stored in
        /// the shared CalculatorInput, and the outputs are recalculated.
        /// </summary>
        public void UpdateUnitInput(string key, decimal value)
        {
            if (InputElements[key].InputValue == value) return;

            InputElements[key].InputValue = value;
            Calculate();
        }

        public bool IsValid()
        {
            // Each check but elevation, which may be zero, is strictly greater than zero, so a zero
            // temperature, filter drop or humidity counts as invalid.
            return RequiredScfmIsValid() &&
                   AmbientTemperatureIsValid() &&
                   ElevationIsValid() &&
                   InletFilterPressureDropIsValid() &&
                   AmbientRelativeHumidityIsValid();
        }

        public bool RequiredScfmIsValid()
        {
            return InputRequiredScfm > 0;
        }

        /// <summary>
        /// A temperature of zero or below fails, so such a reading clears every output rather than
        /// producing a result.
        /// </summary>
        public bool AmbientTemperatureIsValid()
        {
            return InputAmbientTemperature > 0;
        }

        /// <summary>
        /// A negative elevation fails; zero passes.
        /// </summary>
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
        /// Invalid inputs reset every output instead of keeping the last good numbers.
        /// OutputChanged is raised in both branches, so listeners are notified even when results
        /// were only cleared.
        /// </summary>
        public void Calculate()
        {
            if (!IsValid())
                ClearOutput();
            else
                SetOutput();

            OutputChanged?.Invoke(this, null);
        }

        /// <summary>
        /// Both lookups take an int, so temperature and elevation are truncated toward zero first:
        /// 79.9 reads the 79 entry and 1500.7 reads the 1500 entry. The result is step1 / step2
        /// scaled by (temperature + 460) / 528. At a temperature of 68 that ratio is 528 / 528 = 1,
        /// so the acfm is just step1 / step2.
        /// </summary>
        private void SetOutput()
        {
            //Ambient Saturated Vapor Pressure              =   (G9/100)*Sat-Vapor-PSIA(G8)

            var vaporPressure = _vaporPressureService.GetByTemperature((int)InputAmbientTemperature);
            // With 50 humidity the looked-up vapor pressure is halved; with 100 it is kept whole.
            OutputAmbientSaturatedVaporPressure = vaporPressure * (InputAmbientRelativeHumidity / 100);

            OutputAmbientAtmosphericPressure = _elevationPressureService.GetByElevation((int) InputElevation);
            //Output Ambient Atmospheric Pressure                         =  Pressure-At-Altitude-PSIA(A8)

            OutputInletFilterPressureDrop = InputInletFilterPressureDrop / 27.68M;

            // step1 is the required standard flow times 14.5, so 100 gives 1450.
            var psigMultiple = 14.5000M;

            decimal step1 = InputRequiredScfm * psigMultiple;

            // step2 is the looked-up atmospheric pressure minus the filter drop (input / 27.68, so
            // 27.68 becomes 1) and minus the vapor pressure. If step2 comes to zero, the decimal
            // division below throws DivideByZeroException; if it goes negative, the flow comes out
            // negative.
            decimal step2 = OutputAmbientAtmosphericPressure - OutputInletFilterPressureDrop - OutputAmbientSaturatedVaporPressure;

            decimal step3 = InputAmbientTemperature + 460M;
            decimal step4 = 528;

            // With required flow 100, temperature 80 and a step2 of 14.0: 1450 / 14.0 = 103.571…,
            // times 540 gives 55928.57…, and divided by 528 gives about 105.93.
            OutputRequiredAcfm = (step1 / step2) * step3 / step4;
        }

        /// <summary>
        /// The keys are copied to a list first so the loop does not enumerate the dictionary it
        /// writes to. The key set itself never changes.
        /// </summary>
        private void ClearOutput()
        {
            foreach (string key in OutputElements.Keys.ToList()) 
                OutputElements[key] = DefaultDecimal.UnsetValue;
        }

        /// <summary>
        /// Inputs go back as the live CalculatorInput objects, not copies. SiteId becomes null when
        /// Site is null. Stored outputs whose names are no longer keys drop out of the list, and
        /// ToList finishes searching the old Outputs list before the property is replaced.
        /// </summary>
        public Calculator GetCalculator()
        {
            _calculator.Name = Name;
            _calculator.PerformedBy = PerformedBy;
            _calculator.CalculationDate = CalculationDate;
            _calculator.Description = Description;
            _calculator.Memo = Memo;
            _calculator.SiteId = Site?.Id;
            _calculator.CalculatorTypeId = (int)CalculatorTypes.StorageSizingKnownFlow;
            _calculator.Inputs = InputElements.Values.ToList();
            // Outputs are saved by name; rows already stored are updated in place.
            _calculator.Outputs = OutputElements.Select(x => _calculator.Outputs?.FirstOrDefault(y => y.OutputName == x.Key)
                ?? new CalculatorOutput(_calculator.Id, _calculator.ProjectId, x.Key, x.Value)).ToList();
            // Reused rows still hold their old OutputValue, so this loop copies every current
            // value, including DefaultDecimal.UnsetValue after a ClearOutput.
            foreach (var output in _calculator.Outputs) output.OutputValue = OutputElements[output.OutputName];

            return _calculator;
        }

        /// <summary>
        /// Dictionary.Add throws on a name already present. It is called only from the constructor,
        /// on a dictionary that has just been created.
        /// </summary>
        private void AddInput(string key)
        {
            InputElements.Add(key, new CalculatorInput(key));
        }

        /// <summary>
        /// Inputs and outputs here are plain numbers with no unit objects, so no unit name is shown.
        /// </summary>
        public string GetUnitDisplayName(string propertyName)
        {
            return string.Empty;
        }

        /// <summary>
        /// Returns the paired storage calculator with copies of its inputs.
        /// </summary>
        public ICalculator SwapType()
        {
            // The new calculator gets fresh CalculatorInput copies, so later edits on either
            // calculator do not show in the other. The summary fields carry over, but Site,
            // DateAdded and this object's outputs do not.
            var calculator = new StorageSizingKnownVolume(_vaporPressureService, _elevationPressureService,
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
            // The InitializeAsync task is discarded, so the caller receives the calculator without
            // waiting for its first Calculate.
            return calculator;
        }

        /// <summary>
        /// The copy gets copies of the CalculatorInput objects, so saving it leaves the original's
        /// stored rows alone; as in StorageSizingKnownVolumeCfm.Copy.
        /// </summary>
        public ICalculator Copy()
        {
            // The object initializer runs after the constructor, so the copied input dictionary
            // replaces the one built for the empty Calculator. PerformedBy, Site and DateAdded are
            // left out, CalculationDate becomes today and Memo is cleared.
            var calculator = new StorageSizingKnownFlow(_vaporPressureService, _elevationPressureService,
                new Calculator())
            {
                Name = this.Name,
                InputElements = this.InputElements.ToDictionary(x => x.Key, y => new CalculatorInput(y.Value)),
                CalculationDate = DateTime.Today,
                Memo = null,
                Description = this.Description
            };
            _ = calculator.InitializeAsync();
            return calculator;
        }

        /// <summary>
        /// The three site values are written straight into the inputs, skipping UpdateUnitInput's
        /// equality check, so Calculate and OutputChanged run once even when nothing changed.
        /// Required flow and filter drop stay as they were, and InputChanged fires only after the
        /// outputs are updated.
        /// </summary>
        public void SetInputsBySite(CurrentSiteConditions site)
        {
            InputElements["Elevation"].InputValue = site.Elevation;
            InputElements["AmbientTemperature"].InputValue = site.AmbientTemperature;
            InputElements["AmbientRelativeHumidity"].InputValue = site.Humidity;

            Calculate();
            InputChanged?.Invoke(this, null);
        }

        /// <summary>
        /// Used only for its Id in GetCalculator. Setting it neither raises
        /// CalculatorSummaryChanged nor recalculates.
        /// </summary>
        public Site Site { get; set; }
    }
}
