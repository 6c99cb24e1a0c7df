/*
 * Turns a compressor's measured flow/power points into a percent of full-load power for a
 * requested percent of capacity. On the first Calculate, SetCorrectedMeasurements copies the
 * points and removes fan auxiliary power. It then applies main motor efficiency, the
 * standard-conditions power correction and a flow correction that IFlowCorrectionFactory picks
 * from stages and rated pressure. It keeps a de-duplicated list, sorted by flow, of points no
 * higher than full load. Calculate scales full-load flow by the percentage, interpolates power
 * between the neighbouring kept points (or along the unload-to-minimum-flow line at low flow), and
 * divides by full-load power. The corrected points are cached on the instance, so later calls
 * reuse the first compressor's data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Core.Units.Power;
using Belranor.AirSuite.Core.Units.Volume;
using Belranor.AirSuite.Service.Audits.FlowCorrections.Interfaces;
using Belranor.AirSuite.Service.Audits.PowerCorrections.Interfaces;
using Belranor.AirSuite.Service.Simulators.SimulatorPowerCalculators.Interfaces;
using Belranor.AirSuite.Service.Simulators.Compressors;

namespace Belranor.AirSuite.Service.Simulators.SimulatorPowerCalculators
{
    public class MeasurementsCurvePowerCalculator : IPercentPowerCalculator
    {
        private readonly IStandardConditionsPowerCorrection _standardConditionsPowerCorrection;
        private readonly IFlowCorrectionFactory _flowCorrectionFactory;
        private readonly IMeasurementCorrection _measurementCorrection;
        /// <summary>
        /// Stays null until SetCorrectedMeasurements first runs. After that it holds the corrected
        /// points in ascending flow order and is never rebuilt.
        /// </summary>
        private IList<CompressorMeasurement> _correctedMeasurements; 
        /// <summary>
        /// Corrected copies of the points named Full Load, Minimum Flow and Unload (Zero Flow).
        /// They supply the upper flow limit, the low-flow line and the power reference for 100
        /// percent.
        /// </summary>
        private CompressorMeasurement _fullLoadMeasurement;
        private CompressorMeasurement _minimumFlowMeasurement;
        private CompressorMeasurement _unloadFlowMeasurement;

        public MeasurementsCurvePowerCalculator(
            IStandardConditionsPowerCorrection standardConditionsPowerCorrection,
            IFlowCorrectionFactory flowCorrectionFactory,
            IMeasurementCorrection measurementCorrection
            )
        {
            _standardConditionsPowerCorrection = standardConditionsPowerCorrection;
            _flowCorrectionFactory = flowCorrectionFactory;
            _measurementCorrection = measurementCorrection;
        }

        public decimal Calculate(decimal percentCapacity, ICompressorPowerSetCalculatorInput compressor, decimal calculatedUnloadPercent, decimal unloadOverRun)
        {
            SetCorrectedMeasurements(compressor);

            // Requests above full capacity are clamped to 100, so the target flow never exceeds
            // the corrected full-load flow.
            if (percentCapacity >= 100)
            {
                percentCapacity = 100;
            }


            // Holds the corrected flow, not a power, of the Minimum Flow point; targets below it
            // use the low-flow line.
            var minimumPowerHp = _minimumFlowMeasurement.FlowMeasurement;

            var flowAcfm = percentCapacity/100*_fullLoadMeasurement.FlowMeasurement;

            // Because the list is sorted by flow, the first point at or above the target and the
            // last point at or below it bracket the target. Either is null when the target lies
            // outside the kept range.
            var upperMeasurement = _correctedMeasurements.FirstOrDefault(x => x.FlowMeasurement >= flowAcfm);

            var lowerMeasurement = _correctedMeasurements.LastOrDefault(x => x.FlowMeasurement <= flowAcfm);
            
            // If no kept point reaches the target flow, full power is reported.
            if (upperMeasurement == null)
            {
                return 100;
            }

            decimal calculatedShaftPower;

            // Below the Minimum Flow point, or with no point beneath the target, power follows the
            // straight line through the unload and minimum-flow points; e.g. unload (0, 20) and
            // minimum (40, 60) give 40 at a flow of 20.
            if (lowerMeasurement == null || flowAcfm < minimumPowerHp)
            {
                var unloadPowerHp = new PowerKiloWatts { Value = _unloadFlowMeasurement.PowerMeasurement }.GetValueAsHorsePower();
                var minimumPowerTest = new PowerKiloWatts { Value = _minimumFlowMeasurement.PowerMeasurement }.GetValueAsHorsePower();
                calculatedShaftPower = (flowAcfm - _unloadFlowMeasurement.FlowMeasurement) * (minimumPowerTest - unloadPowerHp)/(_minimumFlowMeasurement.FlowMeasurement-_unloadFlowMeasurement.FlowMeasurement) + unloadPowerHp;

            }
            else if (upperMeasurement.FlowMeasurement == lowerMeasurement.FlowMeasurement)
            {
                // A target that lands exactly on a measured flow takes that point's power, which
                // also avoids dividing by a zero flow gap.
                calculatedShaftPower = new PowerKiloWatts { Value = lowerMeasurement.PowerMeasurement }.GetValueAsHorsePower();
            }
            else
            {
                var lowerPowerHp = new PowerKiloWatts { Value = lowerMeasurement.PowerMeasurement }.GetValueAsHorsePower();
                var upperPowerHp = new PowerKiloWatts { Value = upperMeasurement.PowerMeasurement }.GetValueAsHorsePower();

                // Linear interpolation between the bracketing points; e.g. lower (100, 50) and
                // upper (200, 90) give 70 at a flow of 150.
                calculatedShaftPower = (flowAcfm - lowerMeasurement.FlowMeasurement)*(upperPowerHp - lowerPowerHp)/
                                      (upperMeasurement.FlowMeasurement - lowerMeasurement.FlowMeasurement) +
                                      lowerPowerHp;
            }

            var fullPowerHp = new PowerKiloWatts { Value = _fullLoadMeasurement.PowerMeasurement }.GetValueAsHorsePower();
            
            // The interpolated shaft power is expressed as a percentage of full-load power, so a
            // value equal to the full-load point gives 100.
            return (calculatedShaftPower/fullPowerHp)*100;
        }

        /// <summary>
        /// Builds the cached corrected point set once, and the first call fixes it for the life of
        /// the instance. First throws InvalidOperationException if any of the three named points is
        /// missing.
        /// </summary>
        public void SetCorrectedMeasurements(ICompressorPowerSetCalculatorInput compressor)
        {
            if (_correctedMeasurements != null)
            {
                return;
            }

            _correctedMeasurements = new List<CompressorMeasurement>();

            // initialize measurement objects
            _fullLoadMeasurement = compressor.Measurements.First(x => x.Name == "Full Load").Copy();
            _minimumFlowMeasurement = compressor.Measurements.First(x => x.Name == "Minimum Flow").Copy();
            _unloadFlowMeasurement = compressor.Measurements.First(x => x.Name == "Unload (Zero Flow)").Copy();

            // get appropriate flow correction strategy
            var flowCorrection = _flowCorrectionFactory.GetFlowCorrection(compressor.Stages, compressor.RatedFullLoadPressure);

            //make copies of measurement objects
            var measurementsCorrected = compressor.Measurements.Select(x => x.Copy()).ToList();

            // calculate fans aux power in kW
            var fanAuxPower = (compressor.FanAuxPower.GetValueAsKiloWatts()/compressor.FanMotorEfficiency);

            // adjust power if fan motor efficiency was entered an unadjusted value (100*n)
            if (compressor.FanMotorEfficiency > 1)
            {
                // Efficiency entered as a whole percent is rescaled here: 9 kW over 90 gives 0.1,
                // and times 100 is 10 kW, the same as 9 over 0.9.
                fanAuxPower *= 100;
            }

            // The working list and the three named points get the same fan-power subtraction and,
            // below, the same corrections. This keeps full load, minimum flow and unload on the
            // same basis as the list they are compared with.
            foreach (var measurement in measurementsCorrected)
            {
                measurement.PowerMeasurement -= fanAuxPower;
            }

            _fullLoadMeasurement.PowerMeasurement -= fanAuxPower;
            _minimumFlowMeasurement.PowerMeasurement -= fanAuxPower;
            _unloadFlowMeasurement.PowerMeasurement -= fanAuxPower;


            // correct flow and power for pressure, temperature, STP 
            foreach (var measurement in measurementsCorrected)
            {
                CorrectMeasurementForFanEfficiency(compressor, flowCorrection, measurement);
            }

            CorrectMeasurementForFanEfficiency(compressor, flowCorrection, _fullLoadMeasurement);
            CorrectMeasurementForFanEfficiency(compressor, flowCorrection, _minimumFlowMeasurement);
            CorrectMeasurementForFanEfficiency(compressor, flowCorrection, _unloadFlowMeasurement);


            // remove any measurements greater than fl, filter out bogus measurements, create set
            var sortedDictionary = new Dictionary<Tuple<decimal,decimal>, CompressorMeasurement>();

            // Filtering runs after correction, so the full-load limit and the duplicate test
            // compare corrected flow and power values.
            foreach (var measurement in measurementsCorrected)
            {
                if (measurement.FlowMeasurement > _fullLoadMeasurement.FlowMeasurement)
                {
                    // remove everything above full load to be consistent with full load only method
                    continue;
                }

                var key = Tuple.Create(measurement.FlowMeasurement, measurement.PowerMeasurement);

                // A repeated flow/power pair is kept only once.
                if (sortedDictionary.ContainsKey(key))
                {
                    // this can happen when mutli stage input contains duplicate values for full load
                    continue;
                }

                sortedDictionary.Add(key,measurement);
            }

            // The ordering comes only from this OrderBy; the FirstOrDefault and LastOrDefault
            // lookups in Calculate depend on ascending flow.
            _correctedMeasurements = sortedDictionary.Values.OrderBy(x => x.FlowMeasurement).ToList();
        }

        /// <summary>
        /// Corrects one point in place. It converts power with main motor efficiency and 0.746 kW
        /// per hp, clamps power and pressure at zero, then applies the standard-conditions power
        /// correction and the flow correction at the point's pressure.
        /// </summary>
        private void CorrectMeasurementForFanEfficiency(ICompressorPowerSetCalculatorInput compressor, IFlowCorrection flowCorrection, CompressorMeasurement measurement)
        {
            measurement.PowerMeasurement = measurement.PowerMeasurement*compressor.MainMotorEfficiency/.746m;

            if (compressor.MainMotorEfficiency > 1)
            {
                // support unadjusted eff values, i.e MME = .95 or 95
                measurement.PowerMeasurement = measurement.PowerMeasurement/100;
            }

            // Values left negative by the fan subtraction are raised to zero before the
            // corrections use them; the flow correction below sees the clamped pressure.
            measurement.PowerMeasurement = Math.Max(0, measurement.PowerMeasurement);
            measurement.PressureMeasurement = Math.Max(0, measurement.PressureMeasurement);

            // Power is passed in as PowerHp and the correction's result is cast back to decimal;
            // flow is corrected last, using the same pressure.
            measurement.PowerMeasurement = (decimal)_standardConditionsPowerCorrection.CalculateCorrectedPower(compressor,
                                                                                                      new PowerHp
                                                                                                      {
                                                                                                          Value =
                                                                                                              measurement
                                                                                                              .PowerMeasurement
                                                                                                      },
                                                                                                      measurement
                                                                                                          .PressureMeasurement);
            measurement.FlowMeasurement = flowCorrection.CalculateCorrectedFlow(
                measurement.PressureMeasurement, measurement.FlowMeasurement);
        }
    }
}
