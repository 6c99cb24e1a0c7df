/*
 * Converts a required actual airflow (ACFM) into standard airflow (SCFM) from ambient temperature,
 * elevation, inlet filter pressure drop and relative humidity. Typed unit properties hold the live
 * inputs, and the inherited InputElements dictionary holds the stored values by name. The
 * constructor loads the properties from the dictionary, and GetCalculator writes them back.
 * SetOutput hands each step to the injected IStandardActualFlowHelper, which turns three
 * intermediate pressures into the final flow. SwapType and the second constructor pass values to
 * and from ScfmToAcfm, where that calculator's output flow becomes this one's input.
 */
using Belranor.AirSuite.Core;
using Belranor.AirSuite.Core.CalculatorModels;
using Belranor.AirSuite.Core.Units.Distance;
using Belranor.AirSuite.Core.Units.Flow;
using Belranor.AirSuite.Core.Units.Pressure;
using Belranor.AirSuite.Core.Units.Temperature;
using Belranor.AirSuite.Service.Services.Calculators;
using Belranor.AirSuite.Service.Services.Units;
using System.Collections.Generic;
using System.Linq;
using Calculator = Belranor.AirSuite.Core.CalculatorModels.Calculator;

namespace Belranor.AirSuite.Service.Models.Calculators
{
    public class AcfmToScfm : BaseCalculator, ICalculator
    {
        private readonly IStandardActualFlowHelper _standardActualFlowHelper;

        private static readonly string _header = "ACFM / SCFM";
        /// <summary>
        /// This instance list is built from the static _type, which is already initialized before
        /// any instance exists, so its first entry is this calculator's own type name.
        /// </summary>
        private readonly List<string> _types = new List<string> { _type, "SCFM to ACFM" };
        private static readonly string _type = "ACFM to SCFM";

        public AcfmToScfm(Calculator calculator, ICombinedUnitService unitService, IStandardActualFlowHelper standardActualFlowHelper) : base(calculator, unitService)
        {
            DateAdded = calculator.DateAdded;
            _standardActualFlowHelper = standardActualFlowHelper;

            // When stored inputs exist, each of the five is read by key from InputElements, so all
            // five names must be present or the lookup throws. Otherwise the keys are registered
            // and the calculation starts from default units, a zero filter drop and humidity set
            // to DefaultDecimal.UnsetValue.
            if (calculator.Inputs != null)
            {
                // GetCalculator stores each unit input through GetValueAsStandard, and these
                // constructors read those stored numbers back.
                InputRequiredActualFlow = new FlowAcfm(InputElements["InputRequiredActualFlow"].InputValue);
                InputAmbientTemperature = new TemperatureFahrenheit(InputElements["InputAmbientTemperature"].InputValue);
                InputElevation = new DistanceFeet(InputElements["InputElevation"].InputValue);
                InputInletFilterPressureDrop = new PressureInchesOfWater(InputElements["InputInletFilterPressureDrop"].InputValue);
                InputAmbientRelativeHumidity = InputElements["InputAmbientRelativeHumidity"].InputValue;
            }
            else
            {
                // GetCalculator later indexes InputElements by these exact names, so each must be
                // added here.
                InputElements = new Dictionary<string, CalculatorInput>();

                AddInput("InputRequiredActualFlow");
                AddInput("InputAmbientTemperature");
                AddInput("InputElevation");
                AddInput("InputInletFilterPressureDrop");
                AddInput("InputAmbientRelativeHumidity");

                InputRequiredActualFlow = new FlowAcfm();
                InputAmbientTemperature = new TemperatureFahrenheit();
                InputElevation = new DistanceFeet();
                InputInletFilterPressureDrop = new PressureInchesOfWater(0m);
                InputAmbientRelativeHumidity = DefaultDecimal.UnsetValue;
            }
        }

        /// <summary>
        /// Starts from a blank Calculator model, then copies in ScfmToAcfm's values, with its
        /// computed OutputRequiredAcfm becoming this calculator's actual-flow input. Each Update
        /// call recalculates only when the value differs from the current one.
        /// </summary>
        public AcfmToScfm(ScfmToAcfm previousCalculator, ICombinedUnitService unitService, IStandardActualFlowHelper standardActualFlowHelper) : this(new Calculator(), unitService, standardActualFlowHelper)
        {
            UpdateUnitInput("InputRequiredActualFlow", previousCalculator.OutputRequiredAcfm.Value);
            UpdateUnitInput("InputAmbientTemperature", previousCalculator.InputAmbientTemperature.Value);
            UpdateUnitInput("InputElevation", previousCalculator.InputElevation.Value);
            UpdateUnitInput("InputInletFilterPressureDrop", previousCalculator.InputInletFilterPressureDrop.Value);

            UpdateNumericInput("InputAmbientRelativeHumidity", previousCalculator.InputAmbientRelativeHumidity);
        }

        public string Header => _header;
        public string Type => _type;
        public IList<string> Types => _types;

        public IFlow InputRequiredActualFlow { get; private set; }

        public ITemperature InputAmbientTemperature { get; set; }

        public IDistance InputElevation { get; set; }

        public IPressure InputInletFilterPressureDrop { get; private set; }

        public decimal InputAmbientRelativeHumidity { get; private set; }

        public IFlow OutputRequiredScfm { get; set; }

        public IPressure OutputAmbientAtmosphericPressure { get; set; }

        public IPressure OutputInletFilterPressureDrop { get; set; }

        public IPressure OutputAmbientSaturatedVaporPressure { get; set; }

        /// <summary>
        /// Validation is left to the helper; when it fails, Calculate calls ClearOutput instead of
        /// SetOutput.
        /// </summary>
        public override bool IsValid()
        {
            return _standardActualFlowHelper.IsValid(InputRequiredActualFlow, InputAmbientTemperature, InputElevation, InputInletFilterPressureDrop,
                InputAmbientRelativeHumidity);
        }

        public override void SetOutput()
        {
            ClearOutput();

            // The three pressures are computed first and wrapped as psi, because
            // CalculateStandardFlow takes them as arguments along with the actual flow and
            // temperature.
            OutputAmbientSaturatedVaporPressure = new PressurePoundsPerSquareInch(
                _standardActualFlowHelper.CalculateOutputAmbientSaturatedVaporPressure(InputAmbientTemperature, InputAmbientRelativeHumidity));

            OutputAmbientAtmosphericPressure = new PressurePoundsPerSquareInch(
                _standardActualFlowHelper.CalculateAmbientAtmosphericPressure(InputElevation));

            OutputInletFilterPressureDrop = new PressurePoundsPerSquareInch(
                _standardActualFlowHelper.CalculateInletFilterPressureDrop(InputInletFilterPressureDrop));

            OutputRequiredScfm = _standardActualFlowHelper.CalculateStandardFlow(InputRequiredActualFlow, OutputAmbientSaturatedVaporPressure,
                OutputAmbientAtmosphericPressure, OutputInletFilterPressureDrop, InputAmbientTemperature);
        }

        public override void ClearOutput()
        {
            OutputRequiredScfm = new FlowScfm();
            OutputAmbientSaturatedVaporPressure = new PressurePoundsPerSquareInch();
            OutputAmbientAtmosphericPressure = new PressurePoundsPerSquareInch();
            OutputInletFilterPressureDrop = new PressureInchesOfWater();
        }

        /// <summary>
        /// Writes the state into the Calculator model: inputs in standard units, outputs keyed by
        /// display name, then the summary fields through SetCalculator, and finally the type id. If
        /// OutputRequiredScfm is still null, SetOutput runs first. Output entries are created on
        /// the first call and looked up by name afterwards.
        /// </summary>
        public Calculator GetCalculator()
        {
            InputElements["InputRequiredActualFlow"].InputValue = InputRequiredActualFlow.GetValueAsStandard();
            InputElements["InputAmbientTemperature"].InputValue = InputAmbientTemperature.GetValueAsStandard();
            InputElements["InputElevation"].InputValue = InputElevation.GetValueAsStandard();
            InputElements["InputInletFilterPressureDrop"].InputValue = InputInletFilterPressureDrop.GetValueAsStandard();
            InputElements["InputAmbientRelativeHumidity"].InputValue = InputAmbientRelativeHumidity;

            Calculator.Inputs = InputElements.Values.ToList();

            if (OutputRequiredScfm == null)
            {
                SetOutput();
            }

            if (!OutputElements.Any())
            {
                // Required SCFM is stored through GetValueAsScfm, while the three pressures use
                // GetValueAsStandard.
                OutputElements.Add("Required SCFM", new CalculatorOutput(Calculator.Id, Calculator.ProjectId, "Required SCFM", OutputRequiredScfm.GetValueAsScfm()));
                OutputElements.Add("Ambient Atmospheric Pressure", new CalculatorOutput(Calculator.Id, Calculator.ProjectId, "Ambient Atmospheric Pressure", OutputAmbientAtmosphericPressure.GetValueAsStandard()));
                OutputElements.Add("Inlet Filter Pressure Drop", new CalculatorOutput(Calculator.Id, Calculator.ProjectId, "Inlet Filter Pressure Drop", OutputInletFilterPressureDrop.GetValueAsStandard()));
                OutputElements.Add("Ambient Saturated Vapor Pressure", new CalculatorOutput(Calculator.Id, Calculator.ProjectId, "Ambient Saturated Vapor Pressure", OutputAmbientSaturatedVaporPressure.GetValueAsStandard()));
            }
            else
            {
                OutputElements["Required SCFM"].OutputValue = OutputRequiredScfm.GetValueAsScfm();
                OutputElements["Ambient Atmospheric Pressure"].OutputValue = OutputAmbientAtmosphericPressure.GetValueAsStandard();
                OutputElements["Inlet Filter Pressure Drop"].OutputValue = OutputInletFilterPressureDrop.GetValueAsStandard();
                OutputElements["Ambient Saturated Vapor Pressure"].OutputValue = OutputAmbientSaturatedVaporPressure.GetValueAsStandard();
            }

            // Update Calculator Model
            SetCalculator();
            // Set after SetCalculator, so the model carries this calculator's type id whatever it
            // held before.
            Calculator.CalculatorTypeId = (int)CalculatorTypes.AcfmToScfm;

            return Calculator;
        }

        public ICalculator SwapType()
        {
            // Passes this instance so ScfmToAcfm can take over its inputs and output.
            return new ScfmToAcfm(this, UnitService, _standardActualFlowHelper);
        }

        /// <summary>
        /// Site values are applied in standard units, and flow and filter drop are left unchanged.
        /// Calculate raises OutputChanged before InputChanged is raised, so InputChanged handlers
        /// see the updated outputs.
        /// </summary>
        public void SetInputsBySite(CurrentSiteConditions site)
        {
            InputElevation.SetValueFromStandard(site.Elevation);
            InputAmbientTemperature.SetValueFromStandard(site.AmbientTemperature);
            InputAmbientRelativeHumidity = site.Humidity;

            Calculate();

            InputChanged?.Invoke(this, null);
        }

        public ICalculator Copy()
        {
            // GetCalculator also refreshes this calculator's own model as a side effect. The copy
            // is built from a new Calculator made from that model.
            return new AcfmToScfm(new Calculator(GetCalculator()), UnitService, _standardActualFlowHelper);
        }
    }
}
