/*
 * Sizes storage for the known-volume case using the same five inputs and the same arithmetic as
 * StorageSizingKnownFlow; it differs in header, saved type id and swap target. Inputs are held by
 * name in InputElements, and the four results in OutputElements start unset. InitializeAsync loads
 * the vapor-pressure and elevation-pressure lookups and then runs Calculate, which fills the
 * results or clears them on invalid input and always raises OutputChanged. Input edits go through
 * UpdateUnitInput or SetInputsBySite, which recalculate. GetCalculator saves into the wrapped
 * entity, SwapType produces a StorageSizingKnownFlow, and Copy produces a fresh
 * StorageSizingKnownVolume.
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
    public class StorageSizingKnownVolume : ICalculator
    {
        /// <summary>
        /// The wrapped entity. The constructor reads inputs and summary fields from it, and
        /// GetCalculator later writes everything back into this same object rather than a new one.
        /// </summary>
        private readonly Calculator _calculator;
        /// <summary>
        /// The same lookup instances are handed to any calculator built by SwapType or Copy.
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
        /// Stored inputs are keyed by InputName and kept by reference, so edits here change the
        /// entity's own CalculatorInput objects; duplicate names make ToDictionary throw. Without
        /// stored inputs, five blank inputs are created under the names the Input properties
        /// expect. Results are not calculated until Calculate runs.
        /// </summary>
        public StorageSizingKnownVolume(ILookupVaporPressureService vaporPressureService,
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

            // These setters raise CalculatorSummaryChanged, which no one can have subscribed to
            // yet inside the constructor.
            Name = calculator.Name;
            PerformedBy = calculator.PerformedBy;
            CalculationDate = calculator.CalculationDate;
            Description = calculator.Description;
            Memo = calculator.Memo;
            Site = calculator.Site;

            // These keys are the output names saved by GetCalculator and reset by ClearOutput.
            // Each Output property indexes one of them, so a missing key throws on the next
            // Calculate.
            OutputElements = new Dictionary<string, decimal>
            {
                {"RequiredAcfm", DefaultDecimal.UnsetValue },
                {"AmbientAtmosphericPressure", DefaultDecimal.UnsetValue },
                {"CalculatedInletFilterPressureDrop", DefaultDecimal.UnsetValue},
                {"AmbientSaturatedVaporPressure", DefaultDecimal.UnsetValue},
            };
        }

        /// <summary>
        /// Runs the main constructor with a new Calculator, then copies only the summary fields
        /// from the AcfmToScfm. Its inputs, outputs and site are not read.
        /// </summary>
        public StorageSizingKnownVolume(ILookupVaporPressureService vaporPressureService,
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
        /// Header and Type are assigned before any await, so a caller that discards the task still
        /// sees them. The second entry in Types matches the header StorageSizingKnownFlow sets for
        /// itself.
        /// </summary>
        public async Task InitializeAsync()
        {
            Header = "Storage Sizing Known Volume of Event";
            Type = Header;
            Types = new List<string> { Type, "Storage Sizing Known Event Flow Rate" };

            await _vaporPressureService.InitializeAsync();
            await _elevationPressureService.InitializeAsync();

            // Outputs are worked out again from the inputs once the lookups are loaded.
            Calculate();
        }

        /// <summary>
        /// Delegate properties, not events: assigning one replaces any existing handler. Both are
        /// invoked with null args.
        /// </summary>
        public EventHandler OutputChanged { get; set; }
        public EventHandler InputChanged { get; set; }
        public event EventHandler<EventArgs> CalculatorSummaryChanged;
        /// <summary>
        /// Fires on every summary setter call, whether or not the value actually changed.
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
        /// Throws KeyNotFoundException for a name not in InputElements. An unchanged value returns
        /// before Calculate, so OutputChanged does not fire. A new value is written into the shared
        /// CalculatorInput and the results are recalculated.
        /// </summary>
        public void UpdateUnitInput(string key, decimal value)
        {
            if (InputElements[key].InputValue == value) return;

            InputElements[key].InputValue = value;
            Calculate();
        }

        public bool IsValid()
        {
            // Elevation may be zero; all other checks are strictly greater than zero. Zero humidity
            // makes the whole calculation invalid.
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

        public bool AmbientTemperatureIsValid()
        {
            return InputAmbientTemperature > 0;
        }

        /// <summary>
        /// Elevation is the only check that lets zero through; below zero still fails.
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
        /// On invalid input every output goes back to DefaultDecimal.UnsetValue, so stale results
        /// never survive. OutputChanged is raised after either branch.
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
        /// Temperature and elevation are cast to int before the lookups, dropping any fraction:
        /// 72.6 reads the 72 entry. The final flow is step1 / step2 times (temperature + 460) /
        /// 528, and that factor is exactly 1 when the temperature is 68.
        /// </summary>
        private void SetOutput()
        {
            //Ambient Saturated Vapor Pressure              =   (G9/100)*Sat-Vapor-PSIA(G8)

            var vaporPressure = _vaporPressureService.GetByTemperature((int)InputAmbientTemperature);
            // A humidity of 25 keeps a quarter of the looked-up vapor pressure.
            OutputAmbientSaturatedVaporPressure = vaporPressure * (InputAmbientRelativeHumidity / 100);

            OutputAmbientAtmosphericPressure = _elevationPressureService.GetByElevation((int) InputElevation);
            //Output Ambient Atmospheric Pressure                         =  Pressure-At-Altitude-PSIA(A8)

            OutputInletFilterPressureDrop = InputInletFilterPressureDrop / 27.68M;

            // step1 is the required standard flow times 14.5; for example, 200 gives 2900.
            var psigMultiple = 14.5000M;

            decimal step1 = InputRequiredScfm * psigMultiple;

            // The filter-drop output is the input divided by 27.68, so an input of 55.36 gives 2.
            // If this difference is zero, the decimal division below throws DivideByZeroException.
            decimal step2 = OutputAmbientAtmosphericPressure - OutputInletFilterPressureDrop - OutputAmbientSaturatedVaporPressure;

            decimal step3 = InputAmbientTemperature + 460M;
            decimal step4 = 528;

            // With required flow 200, temperature 68 and a step2 of 14.5: 2900 / 14.5 = 200, times
            // 528 / 528 leaves 200.
            OutputRequiredAcfm = (step1 / step2) * step3 / step4;
        }

        /// <summary>
        /// The keys are copied before looping so the dictionary is not enumerated while it is
        /// written to. Only values change, never the key set.
        /// </summary>
        private void ClearOutput()
        {
            foreach (string key in OutputElements.Keys.ToList()) 
                OutputElements[key] = DefaultDecimal.UnsetValue;
        }

        /// <summary>
        /// The inputs saved are the live CalculatorInput objects. A null Site gives a null SiteId.
        /// Stored outputs whose names are not current keys are left out of the new list, and ToList
        /// finishes reading the old Outputs before that property is overwritten.
        /// </summary>
        public Calculator GetCalculator()
        {
            _calculator.Name = Name;
            _calculator.PerformedBy = PerformedBy;
            _calculator.CalculationDate = CalculationDate;
            _calculator.Description = Description;
            _calculator.Memo = Memo;
            _calculator.SiteId = Site?.Id;
            _calculator.CalculatorTypeId = (int)CalculatorTypes.StorageSizingKnownVolume;
            _calculator.Inputs = InputElements.Values.ToList();
            // Outputs are saved by name; rows already stored are updated in place.
            _calculator.Outputs = OutputElements.Select(x => _calculator.Outputs?.FirstOrDefault(y => y.OutputName == x.Key)
                ?? new CalculatorOutput(_calculator.Id, _calculator.ProjectId, x.Key, x.Value)).ToList();
            // Reused rows keep whatever value they were loaded with, so every row is given the
            // current value here, including the unset marker.
            foreach (var output in _calculator.Outputs) output.OutputValue = OutputElements[output.OutputName];

            return _calculator;
        }

        /// <summary>
        /// Dictionary.Add throws on a repeated name. This runs only from the constructor, on a
        /// dictionary that has just been created.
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
            // The StorageSizingKnownFlow receives new CalculatorInput copies inside a new
            // Calculator, so the two calculators edit separate objects. Summary fields including
            // PerformedBy carry over; Site, DateAdded and results do not.
            var calculator = new StorageSizingKnownFlow(_vaporPressureService, _elevationPressureService,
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
            // The InitializeAsync task is not awaited, so the swapped calculator is returned
            // before its lookups and first calculation necessarily finish.
            return calculator;
        }

        /// <summary>
        /// The copy gets copies of the CalculatorInput objects, so saving it leaves the original's
        /// stored rows alone; as in StorageSizingKnownVolumeCfm.Copy.
        /// </summary>
        public ICalculator Copy()
        {
            // The initializer runs after the constructor, replacing the blank input dictionary
            // with copies of this one's inputs. PerformedBy, Site and DateAdded are not copied,
            // the date is set to today and Memo is cleared.
            var calculator = new StorageSizingKnownVolume(_vaporPressureService, _elevationPressureService,
                new Calculator())
            {
                Name = this.Name,
                InputElements = this.InputElements.ToDictionary(x => x.Key, y => new CalculatorInput(y.Value)),
                CalculationDate = DateTime.Today,
                Memo = null,
                Description = this.Description
            };
            // The discarded task still sets Header, Type and Types before its first await, then
            // recalculates once the lookups are loaded.
            _ = calculator.InitializeAsync();
            return calculator;
        }

        /// <summary>
        /// The site values bypass UpdateUnitInput, so a recalculation and OutputChanged happen even
        /// if the inputs already matched. Flow and filter-drop inputs are untouched. InputChanged
        /// fires last, after the outputs reflect the new inputs.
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
        /// Read only by GetCalculator for its Id; setting it raises no event and triggers no
        /// recalculation.
        /// </summary>
        public Site Site { get; set; }
    }
}
