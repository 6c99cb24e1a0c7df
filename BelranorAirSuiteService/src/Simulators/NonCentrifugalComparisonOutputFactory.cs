/*
 * Builds one power-versus-flow curve per compressor input over a shared set of flow points.
 * CalculateCompressorPowerSet first lays out 20 evenly spaced points plus any extra maxima and
 * sorts them. For each compressor it then derives average pressure, unload fraction, unload
 * overrun and corrected flow once and reuses them at every point. CalculateDataPoint turns one
 * flow into percent flow, percent power from the chosen calculator, corrected horsepower and
 * package kilowatts. Annual cost is added only when it is enabled and the corrected flow covers
 * the average flow.
 */
using System.Collections.Generic;
using System.Linq;
using Belranor.AirSuite.Core;
using Belranor.AirSuite.Core.Interfaces;
using Belranor.AirSuite.Core.ReportingModels;
using Belranor.AirSuite.Core.ReportingModels.ComparisonOutputs;
using Belranor.AirSuite.Core.SimulatorModels;
using Belranor.AirSuite.Core.Units.Power;
using Belranor.AirSuite.Core.Units.Pressure;
using Belranor.AirSuite.Service.Audits.FlowCorrections.Interfaces;
using Belranor.AirSuite.Service.Audits.PowerCorrections.Interfaces;
using Belranor.AirSuite.Service.Audits.Sites;
using Belranor.AirSuite.Service.Simulators.Compressors;
using Belranor.AirSuite.Service.Simulators.SimulatorPowerCalculators.Interfaces;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.Sites;

namespace Belranor.AirSuite.Service.Simulators
{
    public class NonCentrifugalComparisonOutputFactory : INonCentrifugalComparisonOutputFactory
    {
        private readonly ISimulatorBasicCompressorHelper _simulatorBasicCompressorHelper;
        private readonly IFlowCorrectionFactory _flowCorrectionFactory;
        private readonly IPercentPowerCalculatorFactory _percentPowerCalculatorFactory;
        private readonly ISimulatorPowerCorrection _simulatorConditionsPowerCorrection;

        public NonCentrifugalComparisonOutputFactory(ISimulatorBasicCompressorHelper simulatorBasicCompressorHelper,
            IFlowCorrectionFactory flowCorrectionFactory, IPercentPowerCalculatorFactory percentPowerCalculatorFactory, ISimulatorPowerCorrection standardConditionsPowerCorrection)
        {
            _simulatorBasicCompressorHelper = simulatorBasicCompressorHelper;
            _flowCorrectionFactory = flowCorrectionFactory;
            _percentPowerCalculatorFactory = percentPowerCalculatorFactory;
            _simulatorConditionsPowerCorrection = standardConditionsPowerCorrection;
        }

        public IEnumerable<ICompressorOutputSummary> CalculateCompressorPowerSet(
            IEnumerable<ICompressorPowerSetCalculatorInput> compressorList, SimulatorSystemInfo systemInfo, IList<decimal> compressorMaximumAcfms)
        {
            var flowPoints = new List<decimal>();
            var flowPercentages = new Dictionary<decimal, decimal>();
            // Step i sits at i × AcfmInterval and is labelled i × 5 percent, so 20 steps cover 0
            // to 95 percent of MaxAcfm; indexer assignment lets a repeated rounded point overwrite
            // the entry instead of throwing.
            for (var i = 0; i < 20; i++)
            {
                var interval = systemInfo.AcfmInterval * i;
                var roundedInterval = systemInfo.RoundAcfmInterval ? decimal.Round(interval, 0) : interval;
                // A zero point is replaced by 0.0001, so the first point carries a tiny positive
                // flow while keeping its 0 percent label.
                roundedInterval = roundedInterval == decimal.Zero ? decimal.Divide(1, 10000) : roundedInterval;
                flowPoints.Add(roundedInterval);
                flowPercentages[roundedInterval] = i * 5;
            }

            foreach (var maximumAcfm in compressorMaximumAcfms)
            {
                // Extra maxima are added only when not already present and are labelled as their
                // share of the step times 5, e.g. 1000 over a step of 50 gives 100 percent; a zero
                // step labels them 0.
                if (!flowPoints.Contains(maximumAcfm))
                {
                    flowPoints.Add(maximumAcfm);
                    flowPercentages[maximumAcfm] = systemInfo.AcfmInterval == decimal.Zero
                        ? decimal.Zero
                        : maximumAcfm / systemInfo.AcfmInterval * 5;
                }
            }

            // Sorting puts the appended maxima in order, which the early break below depends on.
            flowPoints.Sort();
            var outputList = new List<StandardCompressorOutputSummary>();

            compressorList.ToList().ForEach(workingCompressor =>
            {
                var percentPowerCalculator = _percentPowerCalculatorFactory.GetCalculator(workingCompressor);
                var summary = new StandardCompressorOutputSummary
                {
                    MaxAcfm = systemInfo.MaxAcfm,
                    ColorIndex = workingCompressor.ColorIndex,
                    Name = workingCompressor.Name,
                    CompressorId = workingCompressor.Id
                };

                // Average system pressure is load pressure plus half the load-to-unload spread,
                // e.g. 100 and 10 give 105.
                var averageSystemPressure = new PressurePoundsPerSquareInch(systemInfo.LoadPressure.GetValueAsStandard() + workingCompressor.LoadDelta/ 2);

                var calculatedUnloadPercent =
                    _simulatorBasicCompressorHelper.CalculateUnloadPercent(workingCompressor.RatedUnloadPower,
                        workingCompressor.FanAuxPower.GetValueAsHorsePower(), workingCompressor.FanMotorEfficiency,
                        workingCompressor.MainMotorEfficiency, workingCompressor.RatedFullLoadAirendPower);

                var unloadOverrun = _simulatorBasicCompressorHelper.CalculateUnloadOverRun(
                    systemInfo.UnloadPressure.GetValueAsStandard(),
                    systemInfo.LoadPressure.GetValueAsStandard(), workingCompressor.RatedFullLoadPressure,
                    workingCompressor.Stages, averageSystemPressure.GetValueAsStandard());

                // Flow correction is chosen by stage count and rated pressure, then applied to the
                // rated capacity at the average pressure.
                var correctedFlow = _flowCorrectionFactory
                    .GetFlowCorrection((int)workingCompressor.Stages, workingCompressor.RatedFullLoadPressure)
                    .CalculateCorrectedFlow(averageSystemPressure.GetValueAsStandard(),
                        workingCompressor.RatedFullLoadCapacity);

                for (var flowPointIndex = 0; flowPointIndex < flowPoints.Count; flowPointIndex++)
                {
                    var acfm = flowPoints[flowPointIndex];
                    // Because points are ascending, the first one above rated capacity ends this
                    // compressor's curve, since every later point is larger still.
                    if (acfm > workingCompressor.RatedFullLoadCapacity)
                    {
                        break;
                    }


                    var dataPoint = CalculateDataPoint(workingCompressor, correctedFlow, averageSystemPressure,
                            acfm, flowPercentages[acfm], percentPowerCalculator,
                            calculatedUnloadPercent, unloadOverrun);
                    summary.DataPoints.Add(dataPoint);

                    // Index 0 is the smallest point, normally 0.0001, so this records power at
                    // near-zero flow.
                    if (flowPointIndex == 0)
                    {
                        summary.PowerAtZeroFlow = dataPoint.PackageKilowatts;
                    }
                }

                // The average-flow point gets a 0 percent label and is used only to price energy
                // as kW × power cost × annual hours; otherwise the cost is left at the unset
                // marker.
                if (systemInfo.IncludeAnnualCost && correctedFlow >= systemInfo.AverageFlow)
                {
                    var dataPoint = CalculateDataPoint(workingCompressor, correctedFlow, averageSystemPressure, systemInfo.AverageFlow, decimal.Zero, percentPowerCalculator,
                            calculatedUnloadPercent, unloadOverrun);

                    summary.AnnualCost = dataPoint.PackageKilowatts * systemInfo.PowerCost * systemInfo.AnnualHours;
                }
                else
                {
                    summary.AnnualCost = DefaultDecimal.UnsetValue;
                }

                outputList.Add(summary);
            });

            return outputList;
        }

        private ICompressorOutputPoint CalculateDataPoint(ICompressorPowerSetCalculatorInput workingCompressor, decimal correctedFlow, IPressure avgPressure,
            decimal requiredAcfm, decimal flowPercentage, IPercentPowerCalculator percentPowerCalculator, decimal calculatedUnloadPercent, decimal unloadOverRun)
        {
            // Flow is expressed against corrected capacity and capped at 100, e.g. 950 against 900
            // becomes 100 rather than 105.6.
            var percentFlow = requiredAcfm / correctedFlow * 100;
            percentFlow = percentFlow > 100 ? 100 : percentFlow;

            var percentPower = percentPowerCalculator.Calculate(percentFlow, workingCompressor, calculatedUnloadPercent, unloadOverRun);
            // Percent power scales the rated full-load airend horsepower, e.g. 60 percent of 100
            // hp gives 60 hp, before correction at the average pressure.
            var bhp = new PowerHp(workingCompressor.RatedFullLoadAirendPower * percentPower / 100);
            var correctedPower = (decimal)_simulatorConditionsPowerCorrection.CalculateCorrectedPower(workingCompressor, bhp,
                avgPressure.GetValueAsStandard());
            // Corrected horsepower of 0.1 or less is reported as 0 kW, without adding fan power to
            // it.
            var kwPower = correctedPower > .1m
                ? _simulatorBasicCompressorHelper.CalculateKilowattPower(workingCompressor.MainMotorEfficiency, correctedPower,
                    workingCompressor.FanAuxPower.GetValueAsHorsePower(), workingCompressor.FanMotorEfficiency)
                : 0;
            // Percent kW is measured against rated package power, which the controls comparison
            // sets to 100.
            var percentKw = kwPower / workingCompressor.RatedPackagePower * 100;
            return new StandardCompressorDataPoint(requiredAcfm, kwPower, percentKw, flowPercentage);
        }
    }
}
