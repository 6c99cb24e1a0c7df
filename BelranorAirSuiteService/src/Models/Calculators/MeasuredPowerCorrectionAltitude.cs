/*
 * Corrects a measured compressor power for site elevation. The injected helper turns the elevation
 * into ambient pressure, derives a reduced-inlet correction and a compression-ratio correction
 * from that pressure, and combines them with the measured power into a total corrected power.
 * Inputs are held as unit objects in properties. They and the outputs are mirrored into the base
 * class's InputElements and OutputElements only when GetCalculator builds the stored model.
 * SwapType and the second constructor let this class and RatedPowerCorrectionAltitude pass their
 * values to each other in either direction.
 */
using System.Collections.Generic;
using System.Linq;
using Belranor.AirSuite.Core;
using Belranor.AirSuite.Core.CalculatorModels;
using Belranor.AirSuite.Core.Units.Distance;
using Belranor.AirSuite.Core.Units.Power;
using Belranor.AirSuite.Core.Units.Pressure;
using Belranor.AirSuite.Service.Services.Calculators;
using Belranor.AirSuite.Service.Services.Units;

namespace Belranor.AirSuite.Service.Models.Calculators
{
    public class MeasuredPowerCorrectionAltitude : BaseCalculator, ICalculator
    {
        private static readonly string _header = "Measured Power Correction";
        private static readonly string _type = "Measured Power Correction for Altitude";

        private readonly IPowerCorrectionForAltitudeHelper _helper;
        /// <summary>
        /// The first entry is this calculator's own type; the second names the rated calculator
        /// that SwapType returns.
        /// </summary>
        private readonly List<string> _types = new List<string> { _type, "Rated Power Correction for Altitude" };

        public MeasuredPowerCorrectionAltitude(
            Calculator calculator,
            ICombinedUnitService unitService,
            IPowerCorrectionForAltitudeHelper helper) : base(calculator, unitService)
        {
            _helper = helper;
            DateAdded = calculator.DateAdded;
            // When the model already has inputs, each unit object is rebuilt from the standard
            // value stored under its input name; otherwise all five inputs are registered empty.
            if (calculator.Inputs != null)
            {
                InputElevation = UnitService.GetDistance(InputElements["InputElevation"].InputValue);
                InputMeasuredPower = UnitService.GetPower(InputElements["InputMeasuredPower"].InputValue);
                InputMeasuredDischarge = UnitService.GetPressure(InputElements["InputMeasuredDischarge"].InputValue);
                InputRatedDischarge = UnitService.GetPressure(InputElements["InputRatedDischarge"].InputValue);
                InputStages = InputElements["InputStages"].InputValue;
            }
            else
            {
                AddInput("InputElevation");
                AddInput("InputMeasuredPower");
                AddInput("InputMeasuredDischarge");
                AddInput("InputRatedDischarge");
                AddInput("InputStages");
                InputMeasuredPower = UnitService.GetPower();
                InputElevation = UnitService.GetDistance();
                InputMeasuredDischarge = UnitService.GetPressure();
                InputRatedDischarge = UnitService.GetPressure();
                // Stages is a plain decimal with no unit object, so it starts at
                // DefaultDecimal.UnsetValue.
                InputStages = DefaultDecimal.UnsetValue;
            }
        }

        /// <summary>
        /// The rated calculator's total corrected power becomes this calculator's measured power,
        /// and its elevation, rated discharge and stages carry over. The chained constructor runs
        /// first with an empty Calculator, so every input already exists when these updates run.
        /// </summary>
        public MeasuredPowerCorrectionAltitude(
            RatedPowerCorrectionAltitude previousCalculator,
            ICombinedUnitService unitService,
            IPowerCorrectionForAltitudeHelper helper) : this(new Calculator(), unitService, helper)
        {
            UpdateUnitInput("InputElevation", previousCalculator.InputElevation.Value);
            UpdateUnitInput("InputMeasuredPower", previousCalculator.OutputTotalCorrectedPower.Value);
            // Set measured discharge to rated discharge
            UpdateUnitInput("InputRatedDischarge", previousCalculator.InputRatedDischarge.Value);
            UpdateUnitInput("InputMeasuredDischarge", previousCalculator.InputRatedDischarge.Value);
            UpdateNumericInput("InputStages", previousCalculator.InputStages);
        }

        public string Header => _header;

        public string Type => _type;

        public IList<string> Types => _types;

        public IDistance InputElevation { get; set; }

        public IPower InputMeasuredPower { get; set; }

        public IPressure InputMeasuredDischarge { get; private set; }

        public IPressure InputRatedDischarge { get; private set; }

        public decimal InputStages { get; private set; }

        public IPower OutputTotalCorrectedPower { get; set; }

        public IPressure OutputAmbientAtmosphericPressure { get; set; }

        public IPower OutputReducedInletCorrection { get; set; }

        public IPower OutputCompressionRatioCorrection { get; set; }

        /// <summary>
        /// All five inputs are judged by the helper alone; this class adds no checks of its own.
        /// </summary>
        public override bool IsValid()
        {
            return _helper.IsValid(
                InputElevation,
                InputMeasuredPower,
                InputMeasuredDischarge,
                InputRatedDischarge,
                InputStages);
        }

        public override void SetOutput()
        {
            // This ambient pressure feeds both corrections, so it must be computed first and the
            // total must come last.
            var pressure = _helper.CalculateAmbientAtmosphericPressure(InputElevation);
            OutputAmbientAtmosphericPressure = UnitService.GetPressure(pressure);

            OutputReducedInletCorrection = _helper.CalculateReducedInletCorrection(pressure, InputMeasuredPower);

            OutputCompressionRatioCorrection = _helper.CalculateCompressionRatioCorrection(
                pressure,
                InputMeasuredDischarge,
                InputRatedDischarge,
                InputMeasuredPower,
                InputStages);

            // The total reads the two corrections assigned just above, so moving this call earlier
            // would pass stale or null corrections.
            OutputTotalCorrectedPower = _helper.CalculateEquivalentRatedPowerAtStandardElevation(
                InputMeasuredPower,
                OutputReducedInletCorrection,
                OutputCompressionRatioCorrection);
        }

        /// <summary>
        /// Every output is set to an empty unit value rather than null.
        /// </summary>
        public override void ClearOutput()
        {
            OutputTotalCorrectedPower = UnitService.GetPower();
            OutputAmbientAtmosphericPressure = UnitService.GetPressure();
            OutputReducedInletCorrection = UnitService.GetPower();
            OutputCompressionRatioCorrection = UnitService.GetPower();
        }

        public Calculator GetCalculator()
        {
            InputElements["InputMeasuredPower"].InputValue = InputMeasuredPower.GetValueAsStandard();
            InputElements["InputElevation"].InputValue = InputElevation.GetValueAsStandard();
            InputElements["InputMeasuredDischarge"].InputValue = InputMeasuredDischarge.GetValueAsStandard();
            InputElements["InputRatedDischarge"].InputValue = InputRatedDischarge.GetValueAsStandard();
            InputElements["InputStages"].InputValue = InputStages;

            // Outputs are null when no SetOutput has run since construction, and computing them
            // here keeps the reads below from hitting null. This call does not consult IsValid.
            if (OutputTotalCorrectedPower == null)
            {
                SetOutput();
            }

            // The first save adds four rows keyed by their display names, and later saves
            // overwrite only the values, so both branches must use the same keys.
            if (!OutputElements.Any())
            {
                OutputElements.Add(
                    "Total Corrected Power",
                    new CalculatorOutput(Calculator.Id, Calculator.ProjectId, "Total Corrected Power", OutputTotalCorrectedPower.GetValueAsStandard()));
                OutputElements.Add(
                    "Ambient Atmospheric Pressure",
                    new CalculatorOutput(Calculator.Id, Calculator.ProjectId, "Ambient Atmospheric Pressure", OutputAmbientAtmosphericPressure.GetValueAsStandard()));
                // The reduced-inlet correction is stored in horsepower; the other three outputs
                // are stored in standard units.
                OutputElements.Add(
                    "Correction for Reduced Inlet",
                    new CalculatorOutput(Calculator.Id, Calculator.ProjectId, "Correction for Reduced Inlet", OutputReducedInletCorrection.GetValueAsHorsePower()));
                OutputElements.Add(
                    "Correction for Compression Ratio",
                    new CalculatorOutput(Calculator.Id, Calculator.ProjectId, "Correction for Compression Ratio", OutputCompressionRatioCorrection.GetValueAsStandard()));
            }
            else
            {
                OutputElements["Total Corrected Power"].OutputValue = OutputTotalCorrectedPower.GetValueAsStandard();
                OutputElements["Ambient Atmospheric Pressure"].OutputValue
                    = OutputAmbientAtmosphericPressure.GetValueAsStandard();
                OutputElements["Correction for Reduced Inlet"].OutputValue = OutputReducedInletCorrection.GetValueAsHorsePower();
                OutputElements["Correction for Compression Ratio"].OutputValue
                    = OutputCompressionRatioCorrection.GetValueAsStandard();
            }

            // SetCalculator copies the outputs onto the model, so it runs once they are filled.
            SetCalculator();

            // The type id is assigned after SetCalculator, so it is the value the returned model
            // carries.
            Calculator.CalculatorTypeId = 6;

            return Calculator;
        }

        public ICalculator SwapType()
        {
            return new RatedPowerCorrectionAltitude(this, UnitService, _helper);
        }

        /// <summary>
        /// Only elevation comes from the site. It is set in standard units on the existing unit
        /// object, and InputChanged is raised after Calculate.
        /// </summary>
        public void SetInputsBySite(CurrentSiteConditions site)
        {
            InputElevation.SetValueFromStandard(site.Elevation);

            Calculate();
            InputChanged?.Invoke(this, null);
        }

        public ICalculator Copy()
        {
            // GetCalculator runs first, so the copy is built from a model holding the current
            // inputs and outputs. It shares this calculator's unit service and helper.
            return new MeasuredPowerCorrectionAltitude(
                new Calculator(GetCalculator()),
                UnitService,
                _helper);
        }
    }
}
