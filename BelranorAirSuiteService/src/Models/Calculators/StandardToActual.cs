/*
 * Converts a required standard/normal air flow into the actual/ambient flow for given site
 * conditions, and delegates the arithmetic to an injected IStandardActualFlowHelper. A constructor
 * either reads the five inputs back from a stored Calculator or registers them with defaults.
 * SetOutput derives three intermediate pressures before the actual flow. GetCalculator writes
 * inputs and outputs back into the Calculator record, and Copy and SwapType both build new
 * instances from this state.
 */
using System.Collections.Generic;
using System.Linq;
using Belranor.AirSuite.Core.CalculatorModels;
using Belranor.AirSuite.Core.Units.Distance;
using Belranor.AirSuite.Core.Units.Flow;
using Belranor.AirSuite.Core.Units.Pressure;
using Belranor.AirSuite.Core.Units.Temperature;
using Belranor.AirSuite.Service.Services.Calculators;
using Belranor.AirSuite.Service.Services.Units;

namespace Belranor.AirSuite.Service.Models.Calculators
{
    public class StandardToActual : BaseCalculator, ICalculator
    {
        private readonly IStandardActualFlowHelper _standardActualFlowHelper;
        /// <summary>
        /// Both direction labels are listed, with this calculator's own label first. _type is
        /// static, so it is already set when this instance initializer runs, even though it is
        /// declared at the end of the class.
        /// </summary>
        private readonly List<string> _types = new List<string>
        {
            _type,
            "Actual/Ambient Flow to Standard/Normal Flow"
        };

        public StandardToActual(Calculator calculator, ICombinedUnitService unitService, IStandardActualFlowHelper standardActualFlowHelper) : base(calculator, unitService)
        {
            _standardActualFlowHelper = standardActualFlowHelper;
            DateAdded = calculator.DateAdded;
            // A non-null Inputs list is read back by key, so each of the five names below has to
            // be present in InputElements.
            if (calculator.Inputs != null)
            {
                InputRequiredStandardFlow = UnitService.GetFlow(InputElements["InputRequiredStandardFlow"].InputValue);
                InputAmbientTemperature = UnitService.GetTemperature(InputElements["InputAmbientTemperature"].InputValue);
                InputElevation = UnitService.GetDistance(InputElements["InputElevation"].InputValue);
                // Unlike the other unit inputs, the filter drop is built directly as a
                // PressureInchesOfWater from the stored number rather than through UnitService.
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
                InputRequiredStandardFlow = UnitService.GetFlow();
                InputAmbientTemperature = UnitService.GetTemperature();
                InputElevation = UnitService.GetDistance();
                InputInletFilterPressureDrop = new PressureInchesOfWater(0M);
                InputAmbientRelativeHumidity = Core.DefaultDecimal.UnsetValue;

            }

            Name = calculator.Name;
            PerformedBy = calculator.PerformedBy;
            CalculationDate = calculator.CalculationDate;
            Description = calculator.Description;
            Memo = calculator.Memo;
            Site = calculator.Site;
        }

        /// <summary>
        /// Seeds the reverse conversion from an ActualToStandard. After a blank Calculator is set
        /// up, each input is overwritten from the previous calculator. The flow input takes that
        /// calculator's computed standard flow output rather than one of its inputs.
        /// </summary>
        public StandardToActual(ActualToStandard previousCalculator, ICombinedUnitService unitService, IStandardActualFlowHelper standardActualFlowHelper) : this(new Calculator(), unitService, standardActualFlowHelper)
        {
            UpdateUnitInput("InputRequiredStandardFlow", previousCalculator.OutputRequiredStandardFlow.Value);
            UpdateUnitInput("InputAmbientTemperature", previousCalculator.InputAmbientTemperature.Value);
            UpdateUnitInput("InputElevation", previousCalculator.InputElevation.Value);
            UpdateUnitInput("InputInletFilterPressureDrop", previousCalculator.InputInletFilterPressureDrop.Value);
            UpdateNumericInput("InputAmbientRelativeHumidity", previousCalculator.InputAmbientRelativeHumidity);

        }


        public string Header => _header;

        public string Type => _type;
        public IList<string> Types => _types;
        /// <summary>
        /// Flow and filter drop have no setter and are fixed at construction. Temperature and
        /// elevation can be replaced, and SetInputsBySite changes their values in place.
        /// </summary>
        public IFlow InputRequiredStandardFlow { get; }
        public ITemperature InputAmbientTemperature { get; set; }
        public IDistance InputElevation { get; set; }
        public IPressure InputInletFilterPressureDrop { get; }
        public decimal InputAmbientRelativeHumidity { get; private set; }

        public IFlow OutputRequiredActualFlow { get; set; }
        public IPressure OutputAmbientAtmosphericPressure { get; set; }
        public IPressure OutputInletFilterPressureDrop { get; set; }
        public IPressure OutputAmbientSaturatedVaporPressure { get; set; }

        public override bool IsValid()
        {
            return _standardActualFlowHelper.IsValid(InputRequiredStandardFlow, InputAmbientTemperature, InputElevation, InputInletFilterPressureDrop, InputAmbientRelativeHumidity);
        }

        public override void SetOutput()
        {
            // The vapor pressure (from temperature and humidity), the atmospheric pressure (from
            // elevation) and the converted filter drop must all be set before CalculateActualFlow,
            // because it takes them as arguments along with the standard flow and temperature.
            ClearOutput();
            OutputAmbientSaturatedVaporPressure = UnitService.GetPressure(_standardActualFlowHelper.CalculateOutputAmbientSaturatedVaporPressure(InputAmbientTemperature, InputAmbientRelativeHumidity));
            OutputAmbientAtmosphericPressure = UnitService.GetPressure(_standardActualFlowHelper.CalculateAmbientAtmosphericPressure(InputElevation));
            OutputInletFilterPressureDrop = UnitService.GetPressure( _standardActualFlowHelper.CalculateInletFilterPressureDrop( InputInletFilterPressureDrop) );

            OutputRequiredActualFlow = _standardActualFlowHelper.CalculateActualFlow(InputRequiredStandardFlow, OutputAmbientSaturatedVaporPressure, OutputAmbientAtmosphericPressure, OutputInletFilterPressureDrop, InputAmbientTemperature);
        }

        public override void ClearOutput()
        {
            // Resets every output to a default-unit value rather than null, so after any
            // ClearOutput the null check in GetCalculator no longer triggers SetOutput.
            OutputRequiredActualFlow = UnitService.GetFlow();
            OutputAmbientAtmosphericPressure = UnitService.GetPressure();
            OutputInletFilterPressureDrop = UnitService.GetPressure();
            OutputAmbientSaturatedVaporPressure = UnitService.GetPressure();
        }

        public Calculator GetCalculator()
        {
            // Inputs are stored in each unit's standard form and humidity as a bare number, which
            // is the form the first constructor reads back.
            InputElements["InputRequiredStandardFlow"].InputValue = InputRequiredStandardFlow.GetValueAsStandard();
            InputElements["InputAmbientTemperature"].InputValue = InputAmbientTemperature.GetValueAsStandard();
            InputElements["InputElevation"].InputValue = InputElevation.GetValueAsStandard();
            InputElements["InputInletFilterPressureDrop"].InputValue = InputInletFilterPressureDrop.GetValueAsStandard();
            InputElements["InputAmbientRelativeHumidity"].InputValue = InputAmbientRelativeHumidity;
            Calculator.Inputs = InputElements.Values.ToList();

            // Neither constructor assigns the outputs, so they stay null until SetOutput or
            // ClearOutput first runs. A calculator that was never computed is therefore computed
            // here before being saved.
            if (OutputRequiredActualFlow == null)
            {
                SetOutput();
            }

            // Output elements are created once under fixed labels, and after that only their
            // values are updated. The flow is stored in acfm, while the three pressures use their
            // standard unit.
            if (!OutputElements.Any())
            {
                OutputElements.Add("Required Actual Flow", new CalculatorOutput(Calculator.Id, Calculator.ProjectId, "Required Actual Flow", OutputRequiredActualFlow.GetValueAsAcfm()));
                OutputElements.Add("Ambient Atmospheric Pressure", new CalculatorOutput(Calculator.Id, Calculator.ProjectId, "Ambient Atmospheric Pressure", OutputAmbientAtmosphericPressure.GetValueAsStandard()));
                OutputElements.Add("Inlet Filter Pressure Drop", new CalculatorOutput(Calculator.Id, Calculator.ProjectId, "Inlet Filter Pressure Drop", OutputInletFilterPressureDrop.GetValueAsStandard()));
                OutputElements.Add("Ambient Saturated Vapor Pressure", new CalculatorOutput(Calculator.Id, Calculator.ProjectId, "Ambient Saturated Vapor Pressure", OutputAmbientSaturatedVaporPressure.GetValueAsStandard()));
            }
            else
            {
                OutputElements["Required Actual Flow"].OutputValue = OutputRequiredActualFlow.GetValueAsAcfm();
                OutputElements["Ambient Atmospheric Pressure"].OutputValue = OutputAmbientAtmosphericPressure.GetValueAsStandard();
                OutputElements["Inlet Filter Pressure Drop"].OutputValue = OutputInletFilterPressureDrop.GetValueAsStandard();
                OutputElements["Ambient Saturated Vapor Pressure"].OutputValue = OutputAmbientSaturatedVaporPressure.GetValueAsStandard();
            }
            SetCalculator();
            Calculator.CalculatorTypeId = 3;
            return Calculator;
        }

        public ICalculator SwapType()
        {
            return new ActualToStandard(this, UnitService, _standardActualFlowHelper);
        }

        public void SetInputsBySite(CurrentSiteConditions site)
        {
            // Site values arrive in standard units and are written into the existing elevation and
            // temperature objects rather than replacing them.
            InputElevation.SetValueFromStandard(site.Elevation);
            InputAmbientTemperature.SetValueFromStandard(site.AmbientTemperature);
            InputAmbientRelativeHumidity = site.Humidity;

            Calculate();
            InputChanged?.Invoke(this, null);
        }

        public ICalculator Copy()
        {
            // Copying goes through a full GetCalculator round trip, so it also computes and stores
            // outputs on this instance if they were missing. The new instance then reloads its
            // inputs from that saved record.
            return new StandardToActual(new Calculator(GetCalculator()), UnitService, _standardActualFlowHelper);
        }

        private static readonly string _header = "Standard / Actual Flow";
        private static readonly string _type = "Standard/Normal Flow to Actual/Ambient Flow";
    }
}
