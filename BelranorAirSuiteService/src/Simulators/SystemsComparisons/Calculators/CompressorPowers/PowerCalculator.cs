/*
 * Computes the input power a compressor draws to supply a required flow. The compressor's control
 * type selects a percent-power model, which takes percent capacity, unload percent and unload
 * overrun. The percent power scales the airend power, which is the package power minus fan power,
 * times the main motor efficiency. That result is corrected for altitude and discharge pressure.
 * Finally it is converted back to input power by dividing by the main motor efficiency and adding
 * the fan power.
 */
using Belranor.AirSuite.Core.Units.Flow;
using Belranor.AirSuite.Core.Units.Power;
using Belranor.AirSuite.Core.Units.Pressure;
using Belranor.AirSuite.Service.Simulators.Compressors;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Calculators.CompressorPowerCorrections;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.Compressors;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.Sites;
using Belranor.AirSuite.Service.Simulators.SimulatorPowerCalculators.Interfaces;

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Calculators.CompressorPowers
{
    public class PowerCalculator : IPowerCalculator
    {
        private readonly IPowerCorrection _powerCorrection;
        private readonly IPercentPowerCalculatorFactory _powerCalculatorFactory;
        private readonly ISimulatorBasicCompressorHelper _simulatorBasicCompressorHelper;

        public PowerCalculator(
            IPowerCorrection powerCorrection,
            IPercentPowerCalculatorFactory powerCalculatorFactory,
            ISimulatorBasicCompressorHelper simulatorBasicCompressorHelper)
        {
            _powerCorrection = powerCorrection;
            _powerCalculatorFactory = powerCalculatorFactory;
            _simulatorBasicCompressorHelper = simulatorBasicCompressorHelper;
        }

        public IPower Calculate(IFlow requiredFlow, IFlow ratedFlow, IPressure pressure,
            ISystemCompressorInput systemCompressor, ISystemSiteInput site)
        {
            // Zero required flow returns zero kW without selecting a model or applying
            // corrections.
            if (requiredFlow.Value == decimal.Zero)
            {
                return new PowerKiloWatts(decimal.Zero);
            }

            var powerCalculator = _powerCalculatorFactory.GetCalculator(systemCompressor);
            // The helper receives efficiencies as fractions, not percentages.
            var unloadPercent = _simulatorBasicCompressorHelper.CalculateUnloadPercent(
                systemCompressor.RatedUnloadPower,
                systemCompressor.FanAuxPower.GetValueAsHorsePower(),
                systemCompressor.FanMotorEfficiency / 100m,
                systemCompressor.MainMotorEfficiency / 100m,
                systemCompressor.RatedFullLoadAirendPower);
            var unloadOverRun = _simulatorBasicCompressorHelper.CalculateUnloadOverRun(
                systemCompressor.UnloadPressure.GetValueAsStandard(),
                systemCompressor.LoadPressure.GetValueAsStandard(),
                systemCompressor.RatedFullLoadPressure,
                systemCompressor.Stages,
                pressure.GetValueAsStandard());

            // Example: 600 acfm required of 800 rated gives 75%. Demand above the rated flow is
            // clamped to 100%. A rated flow of zero makes the division throw.
            var percentCapacity = requiredFlow.GetValueAsAcfm() / ratedFlow.GetValueAsAcfm() * 100m;
            percentCapacity = percentCapacity > 100m ? 100m : percentCapacity;
            var percentPower = powerCalculator.Calculate(percentCapacity, systemCompressor, unloadPercent, unloadOverRun);

            // Example: package 100 kW, fan aux 5 kW at 90%, main 95%, percent power 88 gives (100
            // − 5.556) × 0.95 × 0.88 ≈ 78.96 kW absorbed.
            var power = new PowerKiloWatts((systemCompressor.RatedPackagePower -
                (systemCompressor.FanAuxPower.GetValueAsKiloWatts() / (systemCompressor.FanMotorEfficiency / 100m))) *
                systemCompressor.MainMotorEfficiency / 100m * percentPower / 100m);

            // The rated full-load pressure is wrapped as psi so that it can be compared with the
            // operating pressure. The result is floored at the compressor's minimum running power.
            var adjustedAbsorbedPower = _powerCorrection.CorrectPowerForAltitude(
                site.Elevation, power, pressure, new PressurePoundsPerSquareInch(systemCompressor.RatedFullLoadPressure),
                systemCompressor.Stages, systemCompressor.CompressorType, systemCompressor.MimimumRunningPower);

            // Continuing the example with no correction: 78.96 / 0.95 + 5.556 ≈ 88.67 kW.
            var shaftPower = (adjustedAbsorbedPower.Value / (systemCompressor.MainMotorEfficiency / 100m)) +
                (systemCompressor.FanAuxPower.GetValueAsKiloWatts() / (systemCompressor.FanMotorEfficiency / 100m));

            return new PowerKiloWatts(shaftPower);
        }
    }
}
