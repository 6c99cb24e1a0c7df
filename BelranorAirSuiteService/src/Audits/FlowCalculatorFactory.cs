/*
 * Returns a new flow calculator for a compressor on each call. A compressor flagged to use
 * measurements always gets the measurements-curve calculator, and only that calculator receives
 * the injected power correction and flow correction factory. Otherwise the compressor's control
 * type string picks one of nine calculators, each built without dependencies.
 */
using System;
using Belranor.AirSuite.Service.Audits.Compressors;
using Belranor.AirSuite.Service.Audits.FlowCalculators;
using Belranor.AirSuite.Service.Audits.FlowCalculators.Interfaces;
using Belranor.AirSuite.Service.Audits.FlowCorrections.Interfaces;
using Belranor.AirSuite.Service.Audits.PowerCorrections.Interfaces;

namespace Belranor.AirSuite.Service.Audits
{
    public class FlowCalculatorFactory : IFlowCalculatorFactory
    {
        private readonly IStandardConditionsPowerCorrection _standardConditionsPowerCorrection;
        private readonly IFlowCorrectionFactory _flowCorrectionFactory;

        public FlowCalculatorFactory(
            IStandardConditionsPowerCorrection standardConditionsPowerCorrection,
            IFlowCorrectionFactory flowCorrectionFactory)
        {
            _standardConditionsPowerCorrection = standardConditionsPowerCorrection;
            _flowCorrectionFactory = flowCorrectionFactory;
        }

        public IFlowCalculator GetFlowCalculator(NonCentrifugalCompressor compressor)
        {
            // This flag is checked before the control type, so a measured compressor never reaches
            // the switch and its control type is never checked.
            if (compressor.UseMeasurements)
            {
                return new MeasurementsCurveFlowCalculator(_standardConditionsPowerCorrection,
                    _flowCorrectionFactory);
            }

            // Matching is exact and case-sensitive, so "load/unload" or a value with a trailing
            // space falls through to the default and throws InvalidEnumArgumentException.
            switch (compressor.ControlType)
            {
                case "Load/Unload":
                    return new LoadUnloadFlowCalculator();

                case "Inlet Modulation With Blow Down":
                    return new InletModulationBlowDownFlowCalculator();

                case "Inlet Modulation No Blow Down":
                    return new InletModulationNoSumpBlowDownFlowCalculator();

                case "Variable Displacement":
                    return new VariableDisplacementFlowCalculator();

                case "Variable Speed Drive":
                    return new VariableSpeedFlowCalculator();

                case "Variable Speed With Var. Displacement":
                    return new VariableSpeedSpiralValveFlowCalculator();

                case "Three Step":
                    return new ThreeStepFlowCalculator();

                case "Five Step":
                    return new FiveStepFlowCalculator();

                case "On/Off":
                    return new OnOffFlowCalculator();

                default:
                    throw new System.ComponentModel.InvalidEnumArgumentException("Unknown Control Type");
            }
        }
    }
}
