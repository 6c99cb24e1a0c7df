/*
 * Estimates a compressor's flow at a given percent of full-load power from its measured
 * performance points. On first use, SetCorrectedMeasurements copies the points and removes fan
 * input power. It converts power to airend horsepower corrected to standard conditions and
 * corrects flow for stages and rated pressure. It then keeps one of each (flow, power) pair at or
 * below full-load flow, sorted by flow. This curve is cached on the instance, so one instance
 * serves the compressor whose points it loaded first. CalculateAcfm interpolates between the
 * points on either side of the target power.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Core.Units.Power;
using Belranor.AirSuite.Service.Audits.Compressors;
using Belranor.AirSuite.Service.Audits.FlowCalculators.Interfaces;
using Belranor.AirSuite.Service.Audits.FlowCorrections.Interfaces;
using Belranor.AirSuite.Service.Audits.PowerCorrections.Interfaces;

namespace Belranor.AirSuite.Service.Audits.FlowCalculators
{
    public class MeasurementsCurveFlowCalculator : IMeasurementsCurveFlowCalculator
    {
        private readonly IStandardConditionsPowerCorrection _standardConditionsPowerCorrection;
        private readonly IFlowCorrectionFactory _flowCorrectionFactory;
        private IList<CompressorMeasurement> _correctedMeasurements;
        private CompressorMeasurement _fullLoadMeasurement;
        private CompressorMeasurement _minimumFlowMeasurement;

        public MeasurementsCurveFlowCalculator(IStandardConditionsPowerCorrection standardConditionsPowerCorrection,
            IFlowCorrectionFactory flowCorrectionFactory)
        {
            _standardConditionsPowerCorrection = standardConditionsPowerCorrection;
            _flowCorrectionFactory = flowCorrectionFactory;
        }

        public decimal CalculateAcfm(NonCentrifugalCompressor compressor, double powerPercent)
        {
            SetCorrectedMeasurements(compressor);

            // At or above 100 percent, the rated capacity is returned rather than the measured
            // full-load flow.
            if ((decimal)powerPercent >= 100)
            {
                return compressor.RatedFullLoadCapacity;
            }

            var minimumPower = new PowerHp { Value = _minimumFlowMeasurement.PowerMeasurement };
            // Example: 50 percent of an 80 hp corrected full-load power targets 40 hp.
            var power = (decimal)powerPercent / 100 * _fullLoadMeasurement.PowerMeasurement;

            // The list is ordered by flow, so these calls find the lowest-flow point with more
            // power and the highest-flow point with less power. A point whose power equals the
            // target falls in neither set.
            var maxPointAboveZero = _correctedMeasurements.FirstOrDefault(x =>
                x.PowerMeasurement > power);

            var maxPointBelowZero = _correctedMeasurements.LastOrDefault(x =>
                x.PowerMeasurement < power);

            // When the target is above every point's power, the corrected full-load flow is
            // returned.
            if (maxPointAboveZero == null)
            {
                return _fullLoadMeasurement.FlowMeasurement;
            }

            // When the target is below every point, or below the corrected minimum-flow power, no
            // flow is returned.
            if (maxPointBelowZero == null || power < minimumPower.GetValueAsHorsePower())
            {
                return decimal.Zero;
            }

            // Example: with below (flow 100, power 30), above (flow 200, power 50) and a target of
            // 40, the result is 100 + 10 × 100 / 20 = 150. The divisor is positive because the
            // above point's power exceeds the target and the below point's power is less.
            var resultLinear = maxPointBelowZero.FlowMeasurement +
                               (power - maxPointBelowZero.PowerMeasurement) *
                               (maxPointAboveZero.FlowMeasurement - maxPointBelowZero.FlowMeasurement) /
                               (maxPointAboveZero.PowerMeasurement - maxPointBelowZero.PowerMeasurement);

            return resultLinear;
        }

        public void SetCorrectedMeasurements(NonCentrifugalCompressor compressor)
        {
            if (_correctedMeasurements != null)
            {
                return;
            }

            _correctedMeasurements = new List<CompressorMeasurement>();
            // First throws InvalidOperationException if no point has this exact name.
            _fullLoadMeasurement = compressor.Measurements.First(x => x.Name == "Full Load").Copy();
            _minimumFlowMeasurement = compressor.Measurements.First(x => x.Name == "Minimum Flow").Copy();

            var flowCorrection = _flowCorrectionFactory.GetFlowCorrection(compressor.Stages,
                compressor.RatedFullLoadPressure);
            // Points are copied so the corrections below leave the compressor's own list
            // untouched. The full-load and minimum-flow points are copies as well, so they are
            // not corrected in place on the compressor.
            var measurements = compressor.Measurements.Select(x => x.Copy()).ToList();

            // Subtract fan power.
            var fanBhp = compressor.FanAuxPower.GetValueAsKiloWatts() / compressor.FanMotorEfficiency;

            // Measured power must be in kilowatts, because fan power is subtracted in kilowatts; a
            // 3 kW fan at 0.9 efficiency removes about 3.33 kW.
            foreach (var measurement in measurements)
            {
                measurement.PowerMeasurement -= fanBhp;
            }

            // The two reference points are separate copies outside the list, so they need their
            // own subtraction and correction.
            _fullLoadMeasurement.PowerMeasurement -= fanBhp;
            _minimumFlowMeasurement.PowerMeasurement -= fanBhp;

            foreach (var measurement in measurements)
            {
                CorrectMeasurementForFanEfficiency(compressor, flowCorrection, measurement);
            }

            CorrectMeasurementForFanEfficiency(compressor, flowCorrection, _fullLoadMeasurement);
            CorrectMeasurementForFanEfficiency(compressor, flowCorrection, _minimumFlowMeasurement);

            var measurementDictionary = new Dictionary<Tuple<decimal, decimal>, CompressorMeasurement>();

            foreach (var measurement in measurements)
            {
                // Points with more corrected flow than full load are dropped, so the full-load
                // point caps the curve.
                if (measurement.FlowMeasurement > _fullLoadMeasurement.FlowMeasurement)
                {
                    continue;
                }

                var measurementKey = Tuple.Create(measurement.FlowMeasurement, measurement.PowerMeasurement);
                if (measurementDictionary.ContainsKey(measurementKey))
                {
                    // A repeated (flow, power) pair is kept only once.
                    continue;
                }

                measurementDictionary.Add(measurementKey, measurement);
            }

            // Dictionary order is not defined, so this sort fixes the order that the interpolation
            // relies on.
            _correctedMeasurements = measurementDictionary.Values
                .OrderBy(x => x.FlowMeasurement)
                .ToList();
        }

        private void CorrectMeasurementForFanEfficiency(NonCentrifugalCompressor compressor,
            IFlowCorrection flowCorrection, CompressorMeasurement measurement)
        {
            const decimal wattsToHorsePowerConversion = 0.746m;

            // Kilowatts times main motor efficiency, divided by 0.746 kW per horsepower, gives
            // airend horsepower; for example, 40 × 0.9 / 0.746 ≈ 48.3 hp. A negative result from
            // the fan subtraction is clamped to zero before the correction.
            measurement.PowerMeasurement = measurement.PowerMeasurement * compressor.MainMotorEfficiency /
                                           wattsToHorsePowerConversion;
            measurement.PowerMeasurement = Math.Max(decimal.Zero, measurement.PowerMeasurement);
            measurement.PressureMeasurement = Math.Max(decimal.Zero, measurement.PressureMeasurement);
            measurement.PowerMeasurement = (decimal)_standardConditionsPowerCorrection.CalculateCorrectedPower(
                compressor,
                new PowerHp { Value = measurement.PowerMeasurement },
                measurement.PressureMeasurement);
            // Flow is corrected at the clamped pressure, so a negative pressure reading is treated
            // as zero.
            measurement.FlowMeasurement = flowCorrection.CalculateCorrectedFlow(measurement.PressureMeasurement,
                measurement.FlowMeasurement);
        }
    }
}
