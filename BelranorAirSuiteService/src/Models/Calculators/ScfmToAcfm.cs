/*
 * Converts a required standard airflow into actual airflow at site conditions, and keeps its
 * inputs and outputs in a persisted Calculator record. One constructor either rebuilds the typed
 * inputs from stored input elements or registers five new ones with defaults. A second constructor
 * seeds the inputs from the opposite-direction calculator. IsValid and SetOutput hand the inputs
 * to the injected flow helper, which computes the three pressures and then the actual flow.
 * GetCalculator writes inputs and outputs back into the record, calculating first if no outputs
 * exist, and SwapType and Copy build new calculators from that current state.
 */
using System.Collections.Generic;
using System.Linq;
using Belranor.AirSuite.Core;
using Belranor.AirSuite.Core.CalculatorModels;
using Belranor.AirSuite.Core.Units.Distance;
using Belranor.AirSuite.Core.Units.Flow;
using Belranor.AirSuite.Core.Units.Pressure;
using Belranor.AirSuite.Core.Units.Temperature;
using Belranor.AirSuite.Service.Services.Calculators;
using Belranor.AirSuite.Service.Services.Units;

namespace Belranor.AirSuite.Service.Models.Calculators
{
    /// <summary>
    /// A fixed-unit version of the standard-to-actual calculator. It reads and writes SCFM, °F,
    /// feet and inches of water, and its outputs are in ACFM and psi.
    /// </summary>
    public class ScfmToAcfm : BaseCalculator, ICalculator
    {
        private readonly IStandardActualFlowHelper _standardActualFlowHelper;
        /// <summary>
        /// Holds this calculator's type name followed by the counterpart's. The static _type it
        /// reads is set before any instance exists, even though it is declared further down.
        /// </summary>
        private readonly List<string> _types = new List<string>
        {
            _type,
            "ACFM to SCFM"
        };

        /// <summary>
        /// Stored inputs are assumed to already be in the fixed units above, so no unit service
        /// lookup is made.
        /// </summary>
        public ScfmToAcfm(Calculator calculator, ICombinedUnitService unitService, IStandardActualFlowHelper standardActualFlowHelper) : base(calculator, unitService)
        {
            // The stored creation date is carried over, so a rebuilt calculator keeps it.
            DateAdded = calculator.DateAdded;
            _standardActualFlowHelper = standardActualFlowHelper;
            if (calculator.Inputs != null)
            {

                // Non-null Inputs means a saved record, so each typed input is rebuilt from its
                // stored element. The keys must match those registered below and written back in
                // GetCalculator.
                InputRequiredStandardFlow = new FlowScfm( InputElements["InputRequiredStandardFlow"].InputValue);
                InputAmbientTemperature = new TemperatureFahrenheit(InputElements["InputAmbientTemperature"].InputValue);
                InputElevation = new DistanceFeet( InputElements["InputElevation"].InputValue);
                InputInletFilterPressureDrop = new PressureInchesOfWater(InputElements["InputInletFilterPressureDrop"].InputValue);
                InputAmbientRelativeHumidity = InputElements["InputAmbientRelativeHumidity"].InputValue;
                
            }
            else
            {
                AddInput("InputRequiredStandardFlow");
                AddInput("InputAmbientTemperature");
                AddInput("InputElevation");
                AddInput("InputInletFilterPressureDrop");
                AddInput("InputAmbientRelativeHumidity");
                InputRequiredStandardFlow = new FlowScfm();
                InputAmbientTemperature = new TemperatureFahrenheit();
                InputElevation = new DistanceFeet();
                // Only the filter drop gets an explicit zero. The other unit inputs use their
                // types' parameterless defaults.
                InputInletFilterPressureDrop = new PressureInchesOfWater(0M);
                // The unset marker lets IsValid reject humidity that was never entered.
                InputAmbientRelativeHumidity = DefaultDecimal.UnsetValue;
            }
        }

        /// <summary>
        /// Seeds the inputs from an AcfmToScfm result. Its output SCFM becomes this calculator's
        /// input standard flow.
        /// </summary>
        public ScfmToAcfm(AcfmToScfm previousCalculator, ICombinedUnitService unitService, IStandardActualFlowHelper standardActualFlowHelper) : this(new Calculator(), unitService, standardActualFlowHelper)
        {
            // The chained constructor has already run with a new Calculator, so these calls
            // overwrite whatever inputs it set up.
            UpdateUnitInput("InputRequiredStandardFlow", previousCalculator.OutputRequiredScfm.Value);
            UpdateUnitInput("InputAmbientTemperature", previousCalculator.InputAmbientTemperature.Value);
            UpdateUnitInput("InputElevation", previousCalculator.InputElevation.Value);
            UpdateUnitInput("InputInletFilterPressureDrop", previousCalculator.InputInletFilterPressureDrop.Value);
            // Humidity is a plain decimal with no unit object, so it goes through the numeric
            // update rather than the unit update.
            UpdateNumericInput("InputAmbientRelativeHumidity", previousCalculator.InputAmbientRelativeHumidity);
        }

        public string Header => _header;

        public string Type => _type;
        public IList<string> Types => _types;

        /// <summary>
        /// Standard flow, filter drop and humidity can only be set inside this class. Temperature
        /// and elevation are public, and SetInputsBySite also changes them in place.
        /// </summary>
        public FlowScfm InputRequiredStandardFlow { get; private set; }
        public TemperatureFahrenheit InputAmbientTemperature { get; set; }
        public DistanceFeet InputElevation { get; set; }
        public PressureInchesOfWater InputInletFilterPressureDrop { get; private set; }
        public decimal InputAmbientRelativeHumidity { get; private set; }

        public FlowAcfm OutputRequiredAcfm { get; set; }
        public PressurePoundsPerSquareInch OutputAmbientAtmosphericPressure { get; set; }
        public PressurePoundsPerSquareInch OutputInletFilterPressureDrop { get; set; }
        public PressurePoundsPerSquareInch OutputAmbientSaturatedVaporPressure { get; set; }

        public override bool IsValid()
        {
            // Validation is left entirely to the helper, which receives all five inputs, including
            // a humidity that may still hold the unset marker.
            return _standardActualFlowHelper.IsValid(InputRequiredStandardFlow, InputAmbientTemperature, InputElevation, InputInletFilterPressureDrop, InputAmbientRelativeHumidity);
        }

        /// <summary>
        /// ClearOutput must run first, since the assignments below set .Value on fresh output
        /// objects, which must not be null.
        /// </summary>
        public override void SetOutput()
        {
            ClearOutput();
            // The three pressures are computed before the flow because CalculateActualFlow takes
            // them as arguments. Moving that call up would pass it the empty objects left by
            // ClearOutput.
            OutputAmbientSaturatedVaporPressure.Value = _standardActualFlowHelper.CalculateOutputAmbientSaturatedVaporPressure(InputAmbientTemperature, InputAmbientRelativeHumidity);
            OutputAmbientAtmosphericPressure.Value = _standardActualFlowHelper.CalculateAmbientAtmosphericPressure(InputElevation);
            // The filter drop is turned from inches of water into psi, as in the other direction.
            OutputInletFilterPressureDrop.Value = _standardActualFlowHelper.CalculateInletFilterPressureDrop(InputInletFilterPressureDrop);

            OutputRequiredAcfm.Value = _standardActualFlowHelper.CalculateActualFlow(InputRequiredStandardFlow, OutputAmbientSaturatedVaporPressure, OutputAmbientAtmosphericPressure, OutputInletFilterPressureDrop, InputAmbientTemperature).Value;
        }

        public override void ClearOutput()
        {
            OutputRequiredAcfm = new FlowAcfm();
            OutputAmbientSaturatedVaporPressure = new PressurePoundsPerSquareInch();
            OutputAmbientAtmosphericPressure = new PressurePoundsPerSquareInch();
            OutputInletFilterPressureDrop = new PressurePoundsPerSquareInch();
        }

        public Calculator GetCalculator()
        {
            // Unit inputs are saved through GetValueAsStandard, while humidity is saved as its raw
            // number.
            InputElements["InputRequiredStandardFlow"].InputValue = InputRequiredStandardFlow.GetValueAsStandard();
            InputElements["InputAmbientTemperature"].InputValue = InputAmbientTemperature.GetValueAsStandard();
            InputElements["InputElevation"].InputValue = InputElevation.GetValueAsStandard();
            InputElements["InputInletFilterPressureDrop"].InputValue = InputInletFilterPressureDrop.GetValueAsStandard();
            InputElements["InputAmbientRelativeHumidity"].InputValue = InputAmbientRelativeHumidity;
            // Only a null output triggers a calculation. Because ClearOutput leaves objects that
            // are not null, a cleared calculator saves its defaults.
            if (OutputRequiredAcfm == null)
            {
                SetOutput();
            }

            // The first save adds the four outputs under fixed names, and later saves update those
            // same keys. The names in both branches must therefore match.
            if (!OutputElements.Any())
            {
                // Required ACFM is saved through GetValueAsAcfm, while the three pressures are
                // saved through GetValueAsStandard.
                OutputElements.Add("Required ACFM", new CalculatorOutput(Calculator.Id, Calculator.ProjectId, "Required ACFM", OutputRequiredAcfm.GetValueAsAcfm()));
                OutputElements.Add("Ambient Atmospheric Pressure", new CalculatorOutput(Calculator.Id, Calculator.ProjectId, "Ambient Atmospheric Pressure",
                    OutputAmbientAtmosphericPressure.GetValueAsStandard()));
                OutputElements.Add("Inlet Filter Pressure Drop", new CalculatorOutput(Calculator.Id, Calculator.ProjectId, "Inlet Filter Pressure Drop", OutputInletFilterPressureDrop.GetValueAsStandard()));
                OutputElements.Add("Ambient Saturated Vapor Pressure", new CalculatorOutput(Calculator.Id, Calculator.ProjectId, "Ambient Saturated Vapor Pressure", OutputAmbientSaturatedVaporPressure.GetValueAsStandard()));
            }
            else
            {
                OutputElements["Required ACFM"].OutputValue = OutputRequiredAcfm.GetValueAsAcfm();
                OutputElements["Ambient Atmospheric Pressure"].OutputValue = OutputAmbientAtmosphericPressure.GetValueAsStandard();
                OutputElements["Inlet Filter Pressure Drop"].OutputValue = OutputInletFilterPressureDrop.GetValueAsStandard();
                OutputElements["Ambient Saturated Vapor Pressure"].OutputValue = OutputAmbientSaturatedVaporPressure.GetValueAsStandard();
            }

            // SetCalculator runs before the type id is assigned, so the id below is the last value
            // written to the record.
            SetCalculator();
            // Type id 1 marks the SCFM/ACFM pair. The counterpart calculator must use a different
            // id.
            Calculator.CalculatorTypeId = 1;
            return Calculator;
        }

        public ICalculator SwapType()
        {
            // The counterpart is seeded from this instance's current values and shares the same
            // unit service and helper.
            return new AcfmToScfm(this, UnitService, _standardActualFlowHelper);
        }

        public void SetInputsBySite(CurrentSiteConditions site)
        {
            // Only elevation, temperature and humidity come from the site. Standard flow and
            // filter drop keep their values.
            InputElevation.SetValueFromStandard(site.Elevation);
            InputAmbientTemperature.SetValueFromStandard(site.AmbientTemperature);
            InputAmbientRelativeHumidity = site.Humidity;

            // Outputs are recalculated before InputChanged is raised, so listeners see updated
            // results. The event is raised with null arguments.
            Calculate();
            InputChanged?.Invoke(this, null);
        }

        public ICalculator Copy()
        {
            // GetCalculator first writes the current inputs and outputs into this instance's
            // record, calculating them if none exist. The copy is then built from a new Calculator
            // made from that record.
            return new ScfmToAcfm(new Calculator(GetCalculator()), UnitService, _standardActualFlowHelper);
        }

        private static readonly string _header = "SCFM / ACFM";
        private static readonly string _type = "SCFM to ACFM";
    }
}
