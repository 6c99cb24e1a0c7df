/*
 * Computes a site power figure from a standard power input and an elevation through the injected
 * helper. The helper turns the elevation into ambient pressure, derives the reduced-inlet and
 * compression-ratio corrections from it, and combines them with the standard power through
 * CalculateActualPower. Inputs are held as unit objects and copied into InputElements and
 * OutputElements only when GetCalculator builds the stored model. The class pairs with
 * MeasuredPowerCorrectionAltitude, and each side feeds its total corrected power into the other's
 * power input when swapped.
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
    public class RatedPowerCorrectionAltitude : BaseCalculator, ICalculator
    {
        private static readonly string _header = "Rated Power Correction";
        private static readonly string _type = "Rated Power Correction for Altitude";

        private readonly IPowerCorrectionForAltitudeHelper _helper;
        /// <summary>
        /// The second entry names the measured calculator that SwapType returns.
        /// </summary>
        private readonly List<string> _types = new List<string> { _type, "Measured Power Correction for Altitude" };

        public RatedPowerCorrectionAltitude(
            Calculator calculator,
            ICombinedUnitService unitService,
            IPowerCorrectionForAltitudeHelper helper) : base(calculator, unitService)
        {
            _helper = helper;
            DateAdded = calculator.DateAdded;
            // Stored inputs rebuild the four unit objects from their standard values; a model with
            // no inputs registers four empty ones. There is no measured discharge input here.
            if (calculator.Inputs != null)
            {
                InputElevation = UnitService.GetDistance(InputElements["InputElevation"].InputValue);
                InputStandardPower = UnitService.GetPower(InputElements["InputStandardPower"].InputValue);
                InputRatedDischarge = UnitService.GetPressure(InputElements["InputRatedDischarge"].InputValue);
                InputStages = InputElements["InputStages"].InputValue;
            }
            else
            {
                AddInput("InputElevation");
                AddInput("InputStandardPower");
                AddInput("InputRatedDischarge");
                AddInput("InputStages");
                InputStandardPower = UnitService.GetPower();
                InputElevation = UnitService.GetDistance();
                InputRatedDischarge = UnitService.GetPressure();
                // Stages has no unit object, so it starts at DefaultDecimal.UnsetValue.
                InputStages = DefaultDecimal.UnsetValue;
            }
        }

        /// <summary>
        /// The measured calculator's total corrected power becomes the standard power here.
        /// Elevation, rated discharge and stages carry over, while its measured discharge is
        /// dropped.
        /// </summary>
        public RatedPowerCorrectionAltitude(
            MeasuredPowerCorrectionAltitude previousCalculator,
            ICombinedUnitService unitService,
            IPowerCorrectionForAltitudeHelper helper) : this(new Calculator(), unitService, helper)
        {
            UpdateUnitInput("InputElevation", previousCalculator.InputElevation.Value);
            UpdateUnitInput("InputStandardPower", previousCalculator.OutputTotalCorrectedPower.Value);
            UpdateUnitInput("InputRatedDischarge", previousCalculator.InputRatedDischarge.Value);
            UpdateNumericInput("InputStages", previousCalculator.InputStages);
        }

        public string Header => _header;

        public string Type => _type;

        public IList<string> Types => _types;

        public IDistance InputElevation { get; set; }

        public IPower InputStandardPower { get; set; }

        public IPressure InputRatedDischarge { get; set; }

        public decimal InputStages { get; set; }

        public IPower OutputTotalCorrectedPower { get; set; }

        public IPressure OutputAmbientAtmosphericPressure { get; set; }

        public IPower OutputReducedInletCorrection { get; set; }

        public IPower OutputCompressionRatioCorrection { get; set; }

        /// <summary>
        /// Validity uses the helper's four-input overload, which takes no measured discharge.
        /// </summary>
        public override bool IsValid()
        {
            return _helper.IsValid(
                InputElevation,
                InputStandardPower,
                InputRatedDischarge,
                InputStages);
        }

        public override void SetOutput()
        {
            // Ambient pressure is the input to both corrections, so it is computed before them.
            var pressure = _helper.CalculateAmbientAtmosphericPressure(InputElevation);
            OutputAmbientAtmosphericPressure = UnitService.GetPressure(pressure);

            OutputReducedInletCorrection = _helper.CalculateReducedInletCorrection(pressure, InputStandardPower);

            // Rated discharge fills both discharge arguments, so the compression-ratio correction
            // is computed as if measured and rated discharge were equal.
            OutputCompressionRatioCorrection = _helper.CalculateCompressionRatioCorrection(
                pressure,
                InputRatedDischarge,
                InputRatedDischarge,
                InputStandardPower,
                InputStages);

            // The two corrections assigned above are combined with the standard power, so this
            // call must stay last.
            OutputTotalCorrectedPower = _helper.CalculateActualPower(
                InputStandardPower,
                OutputReducedInletCorrection,
                OutputCompressionRatioCorrection);
        }

        /// <summary>
        /// Outputs are reset to empty unit values rather than null.
        /// </summary>
        public override void ClearOutput()
        {
            OutputTotalCorrectedPower = UnitService.GetPower();
            OutputAmbientAtmosphericPressure = UnitService.GetPressure();
            OutputReducedInletCorrection = UnitService.GetPower();
            OutputCompressionRatioCorrection = UnitService.GetPower();
        }

        /// <summary>
        /// Writes the four inputs back in standard units, then ensures outputs exist and mirrors
        /// them into OutputElements.
        /// </summary>
        public Calculator GetCalculator()
        {
            InputElements["InputStandardPower"].InputValue = InputStandardPower.GetValueAsStandard();
            InputElements["InputElevation"].InputValue = InputElevation.GetValueAsStandard();
            InputElements["InputRatedDischarge"].InputValue = InputRatedDischarge.GetValueAsStandard();
            InputElements["InputStages"].InputValue = InputStages;

            // Outputs are null until a first SetOutput, so they are computed here before being
            // read. IsValid is not checked.
            if (OutputTotalCorrectedPower == null)
            {
                SetOutput();
            }

            // The first save adds four rows keyed by display name, and later saves update those
            // rows by the same keys.
            if (!OutputElements.Any())
            {
                OutputElements.Add(
                    "Total Corrected Power",
                    new CalculatorOutput(Calculator.Id, Calculator.ProjectId, "Total Corrected Power", OutputTotalCorrectedPower.GetValueAsStandard()));
                OutputElements.Add(
                    "Ambient Atmospheric Pressure",
                    new CalculatorOutput(Calculator.Id, Calculator.ProjectId, "Ambient Atmospheric Pressure", OutputAmbientAtmosphericPressure.GetValueAsStandard()));
                // This output is stored in horsepower, unlike the three standard-unit outputs.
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

            // SetCalculator runs after outputs are refreshed, as in the measured calculator.
            SetCalculator();

            // Set after SetCalculator, so this id is what the returned model carries.
            Calculator.CalculatorTypeId = 5;

            return Calculator;
        }

        public ICalculator SwapType()
        {
            return new MeasuredPowerCorrectionAltitude(this, UnitService, _helper);
        }

        /// <summary>
        /// Only elevation is taken from the site. InputChanged is raised after Calculate.
        /// </summary>
        public void SetInputsBySite(CurrentSiteConditions site)
        {
            InputElevation.SetValueFromStandard(site.Elevation);

            Calculate();
            InputChanged?.Invoke(this, null);
        }

        public ICalculator Copy()
        {
            // The copy is built from the model as refreshed by GetCalculator, with the same unit
            // service and helper.
            return new RatedPowerCorrectionAltitude(
                new Calculator(GetCalculator()),
                UnitService,
                _helper);
        }
    }
}
