/*
 * Turns a required actual flow, together with ambient temperature, elevation, inlet filter drop
 * and relative humidity, into a required standard flow. Each input is held as a unit object, and
 * all rules and formulas come from an injected IStandardActualFlowHelper. The first constructor
 * either reads a stored Calculator's inputs into unit objects or registers five empty inputs.
 * SetOutput must fill the three pressures before the flow, because the helper's flow method takes
 * them as arguments. GetCalculator turns the unit objects back into stored numbers and named
 * output rows, and SwapType and Copy build new calculators from this state.
 */
namespace Belranor.AirSuite.Service.Models.Calculators
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Core.CalculatorModels;
    using Core.Units.Distance;
    using Core.Units.Flow;
    using Core.Units.Pressure;
    using Core.Units.Temperature;
    using Services.Calculators;
    using Services.Units;
    using static Core.DefaultDecimal;

    public class ActualToStandard : BaseCalculator, ICalculator
    {
        private static readonly string _header = "Actual / Standard Flow";

        private static readonly string _type = "Actual/Ambient Flow to Standard/Normal Flow";

        /// <summary>
        /// Every validation rule and formula lives behind this helper; this class only passes
        /// inputs in and stores what comes back.
        /// </summary>
        private readonly IStandardActualFlowHelper _standardActualFlowHelper;

        /// <summary>
        /// The list holds this calculator's own type first and the reverse conversion second.
        /// </summary>
        private readonly List<string> _types = new List<string> { _type, "Standard/Normal Flow to Actual/Ambient Flow" };

        public ActualToStandard(
            Core.CalculatorModels.Calculator calculator,
            ICombinedUnitService unitService,
            IStandardActualFlowHelper standardActualFlowHelper)
            : base(calculator, unitService)
        {
            _standardActualFlowHelper = standardActualFlowHelper;

            DateAdded = calculator.DateAdded;

            // When the stored Calculator already has inputs, each value is looked up by its input
            // name and wrapped in a unit object.
            if (calculator.Inputs != null)
            {
                InputRequiredActualFlow = UnitService.GetFlow(InputElements["InputRequiredActualFlow"].InputValue);
                InputAmbientTemperature = UnitService.GetTemperature(InputElements["InputAmbientTemperature"].InputValue);
                InputElevation = UnitService.GetDistance(InputElements["InputElevation"].InputValue);
                // The filter drop is rebuilt as inches of water from the stored number. Relative
                // humidity stays a plain decimal with no unit object.
                InputInletFilterPressureDrop =
                    new PressureInchesOfWater(InputElements["InputInletFilterPressureDrop"].InputValue);
                InputAmbientRelativeHumidity = InputElements["InputAmbientRelativeHumidity"].InputValue;
            }
            else
            {
                // A new calculator registers its five input names first, so GetCalculator later
                // finds an entry under each name it writes.
                AddInput("InputRequiredActualFlow");
                AddInput("InputAmbientTemperature");
                AddInput("InputElevation");
                AddInput("InputInletFilterPressureDrop");
                AddInput("InputAmbientRelativeHumidity");

                // Defaults are a flow from the unit service, a Fahrenheit temperature, an
                // elevation in feet and a zero filter drop. Humidity starts at UnsetValue rather
                // than zero.
                InputRequiredActualFlow = UnitService.GetFlow();
                InputAmbientTemperature = new TemperatureFahrenheit();
                InputElevation = new DistanceFeet();
                InputInletFilterPressureDrop = new PressureInchesOfWater(0.0m);
                InputAmbientRelativeHumidity = UnsetValue;
            }

            // Summary fields are copied in both branches, so a calculator built from an empty
            // Calculator takes that object's default values.
            Name = calculator.Name;
            PerformedBy = calculator.PerformedBy;
            CalculationDate = calculator.CalculationDate;
            Description = calculator.Description;
            Memo = calculator.Memo;
            Site = calculator.Site;
        }

        /// <summary>
        /// Chaining with an empty Calculator takes the default-input branch above, and the five
        /// values are then overwritten from the previous calculator.
        /// </summary>
        public ActualToStandard(
            StandardToActual previousCalculator,
            ICombinedUnitService unitService,
            IStandardActualFlowHelper standardActualFlowHelper)
            : this(new Core.CalculatorModels.Calculator(), unitService, standardActualFlowHelper)
        {
            // The previous calculator's output actual flow becomes this calculator's input flow,
            // so the converted result carries across the swap. The other four inputs are copied as
            // values.
            UpdateUnitInput("InputRequiredActualFlow", previousCalculator.OutputRequiredActualFlow.Value);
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

        /// <summary>
        /// Outputs stay null until SetOutput or ClearOutput first runs; GetCalculator uses that
        /// null to tell that outputs were never computed.
        /// </summary>
        public IFlow OutputRequiredStandardFlow { get; set; }

        public IPressure OutputAmbientAtmosphericPressure { get; set; }

        public IPressure OutputInletFilterPressureDrop { get; set; }

        public IPressure OutputAmbientSaturatedVaporPressure { get; set; }

        /// <summary>
        /// All five inputs go to the helper, which decides validity; no rule is applied here.
        /// </summary>
        public override bool IsValid()
        {
            return _standardActualFlowHelper.IsValid(
                InputRequiredActualFlow,
                InputAmbientTemperature,
                InputElevation,
                InputInletFilterPressureDrop,
                InputAmbientRelativeHumidity);
        }

        /// <summary>
        /// The three pressures are computed and wrapped through the unit service first, because
        /// CalculateStandardFlow takes them as arguments. Moving the flow step up would pass null
        /// or earlier pressures.
        /// </summary>
        public override void SetOutput()
        {
            OutputAmbientSaturatedVaporPressure =
                UnitService.GetPressure(
                    _standardActualFlowHelper.CalculateOutputAmbientSaturatedVaporPressure(
                        InputAmbientTemperature,
                        InputAmbientRelativeHumidity));
            OutputAmbientAtmosphericPressure =
                UnitService.GetPressure(_standardActualFlowHelper.CalculateAmbientAtmosphericPressure(InputElevation));
            OutputInletFilterPressureDrop =
                UnitService.GetPressure(
                    _standardActualFlowHelper.CalculateInletFilterPressureDrop(InputInletFilterPressureDrop));
            // The standard flow comes back from the helper as an IFlow and is stored without going
            // through the unit service, unlike the pressures.
            OutputRequiredStandardFlow = _standardActualFlowHelper.CalculateStandardFlow(
                InputRequiredActualFlow,
                OutputAmbientSaturatedVaporPressure,
                OutputAmbientAtmosphericPressure,
                OutputInletFilterPressureDrop,
                InputAmbientTemperature);
        }

        /// <summary>
        /// Outputs are reset to fresh unit objects rather than null, so after a clear GetCalculator
        /// saves them without running SetOutput.
        /// </summary>
        public override void ClearOutput()
        {
            OutputRequiredStandardFlow = UnitService.GetFlow();
            OutputAmbientAtmosphericPressure = UnitService.GetPressure();
            OutputInletFilterPressureDrop = UnitService.GetPressure();
            OutputAmbientSaturatedVaporPressure = UnitService.GetPressure();
        }

        /// <summary>
        /// Writes the current inputs back as standard values, makes sure outputs exist, and fills
        /// or updates the four named output rows before returning the shared Calculator.
        /// </summary>
        public Core.CalculatorModels.Calculator GetCalculator()
        {
            InputElements["InputRequiredActualFlow"].InputValue = InputRequiredActualFlow.GetValueAsStandard();
            InputElements["InputAmbientTemperature"].InputValue = InputAmbientTemperature.GetValueAsStandard();
            InputElements["InputElevation"].InputValue = InputElevation.GetValueAsStandard();
            InputElements["InputInletFilterPressureDrop"].InputValue = InputInletFilterPressureDrop.GetValueAsStandard();
            InputElements["InputAmbientRelativeHumidity"].InputValue = InputAmbientRelativeHumidity;

            // Only a calculator whose outputs were never set or cleared reaches SetOutput here.
            if (OutputRequiredStandardFlow == null)
            {
                SetOutput();
            }

            // The first save adds four rows keyed by display name. Later saves find them by the
            // same keys and change only their values, so the names in both branches must match
            // exactly.
            if (OutputElements.Any() == false)
            {
                // Required standard flow is stored in scfm, while the three pressures are stored
                // through GetValueAsStandard.
                OutputElements.Add(
                    "Required Standard Flow",
                    new CalculatorOutput(
                        Calculator.Id,
                        Calculator.ProjectId,
                        "Required Standard Flow",
                        OutputRequiredStandardFlow.GetValueAsScfm()));
                OutputElements.Add(
                    "Ambient Atmospheric Pressure",
                    new CalculatorOutput(
                        Calculator.Id,
                        Calculator.ProjectId,
                        "Ambient Atmospheric Pressure",
                        OutputAmbientAtmosphericPressure.GetValueAsStandard()));
                OutputElements.Add(
                    "Inlet Filter Pressure Drop",
                    new CalculatorOutput(
                        Calculator.Id,
                        Calculator.ProjectId,
                        "Inlet Filter Pressure Drop",
                        OutputInletFilterPressureDrop.GetValueAsStandard()));
                OutputElements.Add(
                    "Ambient Saturated Vapor Pressure",
                    new CalculatorOutput(
                        Calculator.Id,
                        Calculator.ProjectId,
                        "Ambient Saturated Vapor Pressure",
                        OutputAmbientSaturatedVaporPressure.GetValueAsStandard()));
            }
            else
            {
                OutputElements["Required Standard Flow"].OutputValue = OutputRequiredStandardFlow.GetValueAsScfm();
                OutputElements["Ambient Atmospheric Pressure"].OutputValue =
                    OutputAmbientAtmosphericPressure.GetValueAsStandard();
                OutputElements["Inlet Filter Pressure Drop"].OutputValue =
                    OutputInletFilterPressureDrop.GetValueAsStandard();
                OutputElements["Ambient Saturated Vapor Pressure"].OutputValue =
                    OutputAmbientSaturatedVaporPressure.GetValueAsStandard();
            }

            SetCalculator();

            // The type id is fixed at 4 on every save.
            Calculator.CalculatorTypeId = 4;

            return Calculator;
        }

        /// <summary>
        /// The reverse calculator receives this instance, along with the same unit service and
        /// helper.
        /// </summary>
        public ICalculator SwapType()
        {
            return new StandardToActual(this, UnitService, _standardActualFlowHelper);
        }

        /// <summary>
        /// Elevation and temperature are changed in place on the existing unit objects from
        /// standard values; humidity is replaced as a number.
        /// </summary>
        public void SetInputsBySite(CurrentSiteConditions site)
        {
            InputElevation.SetValueFromStandard(site.Elevation);
            InputAmbientTemperature.SetValueFromStandard(site.AmbientTemperature);
            InputAmbientRelativeHumidity = site.Humidity;

            // Outputs are recalculated before InputChanged fires, so handlers see results that
            // match the new site inputs.
            Calculate();
            InputChanged?.Invoke(this, null);
        }

        /// <summary>
        /// Saves this calculator through GetCalculator first, then wraps the result in a new
        /// Calculator. That object goes through the stored-input branch of the first constructor,
        /// so the copy starts from the saved values.
        /// </summary>
        public ICalculator Copy()
        {
            return new ActualToStandard(
                new Core.CalculatorModels.Calculator(GetCalculator()),
                UnitService,
                _standardActualFlowHelper);
        }
    }
}
