/*
 * Chooses and builds the percent-power calculator for one compressor input. Measurement data takes
 * priority: when UseMeasurements is set, the curve calculator is returned whatever the control
 * type. Otherwise the ControlType string selects a calculator, and the injected time-loaded and
 * power-value helpers are shared among them. Each call constructs a new calculator, which matters
 * for the measurement curve calculator because it caches corrected points on its own instance.
 */
using System;
using System.ComponentModel;
using Belranor.AirSuite.Service.Audits.Compressors;
using Belranor.AirSuite.Service.Audits.FlowCorrections.Interfaces;
using Belranor.AirSuite.Service.Audits.PowerCorrections.Interfaces;
using Belranor.AirSuite.Service.Simulators.SimulatorPowerCalculators.Interfaces;

namespace Belranor.AirSuite.Service.Simulators.SimulatorPowerCalculators
{
    public class PercentPowerCalculatorFactory : IPercentPowerCalculatorFactory
    {
        private readonly ITimeLoadedCalculator _timeLoadedCalculator;
        private readonly IPowerValueCalculator _powerValueCalculator;
        /// <summary>
        /// This dependency and the next two are passed only to the measurement curve calculator.
        /// </summary>
        private readonly IStandardConditionsPowerCorrection _standardConditionsPowerCorrection;
        private readonly IFlowCorrectionFactory _flowCorrectionFactory;
        private readonly IMeasurementCorrection _measurementCorrection;

        public PercentPowerCalculatorFactory(
            ITimeLoadedCalculator timeLoadedCalculator,
            IPowerValueCalculator powerValueCalculator,
            IMeasurementCorrection measurementCorrection,
            IStandardConditionsPowerCorrection standardConditionsPowerCorrection,
            IFlowCorrectionFactory flowCorrectionFactory)
        {
            _timeLoadedCalculator = timeLoadedCalculator;
            _powerValueCalculator = powerValueCalculator;
            _measurementCorrection = measurementCorrection;
            _standardConditionsPowerCorrection = standardConditionsPowerCorrection;
            _flowCorrectionFactory = flowCorrectionFactory;
        }

        public IPercentPowerCalculator GetCalculator(IPercentPowerCalculatorInput input)
        {
            if (input.UseMeasurements)
            {
                return new MeasurementsCurvePowerCalculator(_standardConditionsPowerCorrection, _flowCorrectionFactory, _measurementCorrection);
            }

            // Control types are matched as exact, case-sensitive strings; any spelling not listed
            // here throws.
            switch(input.ControlType)
            {
                case "Load/Unload":
                    return new LoadUnloadPercentPowerCalculator(_timeLoadedCalculator);
                case "Inlet Modulation With Blow Down":
                    return new InletModBlowdownPercentPowerCalculator(_powerValueCalculator);
                case "Inlet Modulation No Blow Down":
                    return new InletModNoBlowdownPercentPowerCalculator(_powerValueCalculator);
                case "Variable Displacement":
                    return new VarDisplacementPercentPowerCalculator(_powerValueCalculator);
                case "Variable Speed Drive":
                    return new VariableSpeedPercentPowerCalculator(_powerValueCalculator);
                case "Variable Speed With Var. Displacement":
                    return new VariableSpeedDispPercentPowerCalculator(_powerValueCalculator);
                // Both step variants are the same class and differ only by the step count passed
                // in.
                case "Three Step":
                    return new MultiStepPercentPowerCalculator(3, _timeLoadedCalculator);
                case "Five Step":
                    return new MultiStepPercentPowerCalculator(5, _timeLoadedCalculator);
                case "On/Off":
                    return new OnOffPowerCalculator(_timeLoadedCalculator);
                case "Non-Cycling":
                    // Non-Cycling is the one calculator built without any injected helper.
                    return new NonCyclingPowerCalculator();
                default:
                    // The exception message carries the unmatched text, so the bad value shows up
                    // in the error.
                    throw new InvalidEnumArgumentException("Unknown Control Type: "+ input.ControlType);
            }            
        }
    }
}
