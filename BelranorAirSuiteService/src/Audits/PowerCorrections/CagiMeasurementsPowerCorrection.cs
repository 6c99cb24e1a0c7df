/*
 * Builds a compressor's corrected measurement set once and returns it through ref parameters.
 * Copies of the raw points have fan auxiliary power removed, are turned from kilowatts into airend
 * horsepower, are clamped at zero, are power-corrected to standard conditions and are
 * flow-corrected by stage count. Points whose flow exceeds the corrected full-load flow are
 * dropped, repeated flow and power pairs keep only the first, and the rest are ordered by rising
 * flow.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Core.Units.Power;
using Belranor.AirSuite.Service.Audits.FlowCorrections.Interfaces;
using Belranor.AirSuite.Service.Audits.PowerCorrections.Interfaces;
using Belranor.AirSuite.Service.Simulators;

namespace Belranor.AirSuite.Service.Audits.PowerCorrections
{
    public class CagiMeasurementsPowerCorrection : IMeasurementCorrection
    {
        private readonly IStandardConditionsPowerCorrection _standardConditionsPowerCorrection;
        private readonly IFlowCorrectionFactory _flowCorrectionFactory;

        public CagiMeasurementsPowerCorrection(
            IStandardConditionsPowerCorrection standardConditionsPowerCorrection,
            IFlowCorrectionFactory flowCorrectionFactory
            )
        {
            _standardConditionsPowerCorrection = standardConditionsPowerCorrection;
            _flowCorrectionFactory = flowCorrectionFactory;
        }

        public void SetCorrectedMeasurements(
            ICompressorPowerSetCalculatorInput compressor,
            ref IList<CompressorMeasurement> correctedMeasurements,
            ref CompressorMeasurement fullLoadMeasurement,
            ref CompressorMeasurement minimumFlowMeasurement
            )
        {
            // A non-null list counts as already built, so the full-load and minimum-flow outputs
            // stay as the caller passed them.
            if (correctedMeasurements != null)
                return;

            correctedMeasurements = new List<CompressorMeasurement>();
            // Both outputs come from the compressor's own list, not from the corrected copies, and
            // First throws if no measurement has that exact name.
            fullLoadMeasurement = compressor.Measurements.First(x => x.Name == "Full Load");
            minimumFlowMeasurement = compressor.Measurements.First(x => x.Name == "Minimum Flow");
            var flowCorrection = _flowCorrectionFactory.GetFlowCorrection(compressor.Stages, compressor.RatedFullLoadPressure);
            var measurements = compressor.Measurements.Select(x => x.Copy()).ToList();

            if (compressor.PowerReadingIncludesFanAuxPower)
            {
                // Fan power in kilowatts divided by fan motor efficiency: 5 kW at 0.9 subtracts
                // about 5.56 from every point.
                var powerToSubtract = compressor.FanAuxPower.GetValueAsKiloWatts() / compressor.FanMotorEfficiency;
                foreach (var measurement in measurements) measurement.PowerMeasurement -= powerToSubtract;
            }
            
            foreach (var measurement in measurements)
            {
                // Motor efficiency gives shaft kilowatts, and dividing by 0.746 gives horsepower:
                // 100 kW at 0.95 becomes about 127.3.
                measurement.PowerMeasurement = measurement.PowerMeasurement * compressor.MainMotorEfficiency / .746M;
                measurement.PowerMeasurement = Math.Max(0, measurement.PowerMeasurement);
                measurement.PressureMeasurement = Math.Max(0, measurement.PressureMeasurement);

                measurement.PowerMeasurement = (decimal) _standardConditionsPowerCorrection.CalculateCorrectedPower(
                    compressor,
                    new PowerHp { Value = measurement.PowerMeasurement },
                    measurement.PressureMeasurement
                );

                // Uses the clamped pressure, so the flow correction sees the same pressure as the
                // power correction.
                measurement.FlowMeasurement = flowCorrection.CalculateCorrectedFlow(measurement.PressureMeasurement, measurement.FlowMeasurement);
            }

            var correctedFullLoadFlow = measurements.First(x => x.Name == "Full Load").FlowMeasurement;
            var dict = new Dictionary<Tuple<decimal, decimal>, CompressorMeasurement>();

            foreach (var measurement in measurements)
            {
                // Points whose flow equals the full-load flow are kept; only higher ones are
                // dropped.
                if (measurement.FlowMeasurement > correctedFullLoadFlow)
                    continue;

                var flowAndPower = new Tuple<decimal, decimal>(measurement.FlowMeasurement, measurement.PowerMeasurement);

                //CAGI: There should be no more than 1 measurement for every unique flow/power combo
                if (dict.ContainsKey(flowAndPower))
                    continue;

                // Entries are added in the copied list's order, so the first point with a given
                // pair wins; the stable OrderBy below keeps that order for equal flows.
                dict.Add(flowAndPower, measurement);
            }

            //CAGI: Measurements must be ordered by increasing flow
            correctedMeasurements = dict.Values.OrderBy(x => x.FlowMeasurement).ToList();
        }
    }
}
