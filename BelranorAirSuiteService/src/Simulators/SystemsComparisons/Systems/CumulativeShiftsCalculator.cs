/*
 * Builds yearly totals and hours-weighted averages for one system from its simulated shifts. The
 * calculator keeps state, so callers must follow an order: call `SetSystem` first, then
 * `UpdateCumulativeValues` once for each shift, then `GetCumulativeShiftsOutput`. The demand-cost
 * calculator and the shift-summary service it is given build their own results along the same path
 * and are read at the end.
 */
using System;
using System.Linq;
using Belranor.AirSuite.Core.Simulators.SystemComparisons.Output;
using Belranor.AirSuite.Core.SimulatorModels.SystemComparisons;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Calculators.DemandCosts;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Systems.Shifts;

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Systems
{
    /// <summary>
    /// Service for <see cref="ICumulativeShiftsCalculator"/>
    /// </summary>
    public class CumulativeShiftsCalculator : ICumulativeShiftsCalculator
    {
        /// <summary>
        /// These fields hold the system and its collaborators for the current run. `SetSystem`
        /// replaces them, so one instance serves one system at a time.
        /// </summary>
        private SimulatorSystem _system;
        private IDemandCostCalculator _demandCostCalculator;
        private IShiftSummaryService _shiftSummaryService;
        /// <summary>
        /// The weighted fields store value × AnnualHours. Dividing them by the total hours later
        /// gives an hours-weighted average.
        /// </summary>
        private decimal _energyCost;
        private decimal _weightedFlowHours;
        private decimal _weightedPowerHours;
        private decimal _weightedPressureHours;
        private decimal _annualHours;
        private decimal _runningAnnualHours;
        private decimal _weightedRunningPressureHours;

        /// <inheritdoc />
        public void SetSystem(Guid projectId, SimulatorSystem system, IDemandCostCalculator demandCostCalculator, IShiftSummaryService shiftSummaryService)
        {
            // Every accumulator is reset to zero and both collaborators are initialized, so
            // calling this again starts a clean run.
            _system = system;
            _demandCostCalculator = demandCostCalculator;
            _shiftSummaryService = shiftSummaryService;
            _energyCost = 0;
            _weightedFlowHours = 0;
            _weightedPowerHours = 0;
            _weightedPressureHours = 0;
            _annualHours = 0;
            _runningAnnualHours = 0;
            _weightedRunningPressureHours = 0;
            _demandCostCalculator.Initialize();
            _shiftSummaryService.Initialize(projectId, system);
        }

        /// <inheritdoc />
        public void UpdateCumulativeValues(OutputSystemShift shift)
        {
            // Each shift adds to the totals and is also passed on for peak-demand tracking and
            // per-shift summaries.
            _energyCost += shift.AnnualEnergyCost;
            _weightedFlowHours += shift.FlowScfm * shift.AnnualHours;
            _weightedPowerHours += shift.PowerKw * shift.AnnualHours;
            _weightedPressureHours += shift.Pressure * shift.AnnualHours;
            _annualHours += shift.AnnualHours;
            _demandCostCalculator.UpdateMaximumDemand(shift);
            _shiftSummaryService.UpdateCumulativeValues(shift);
            // Only shifts with at least one running compressor count toward the running-pressure
            // average, so idle shifts do not pull it down.
            if (shift.OutputCompressors.Any(x => x.IsRunning))
            {
                _runningAnnualHours += shift.AnnualHours;
                _weightedRunningPressureHours += shift.Pressure * shift.AnnualHours;
            }
        }

        /// <inheritdoc />
        public CumulativeShiftOutput GetCumulativeShiftsOutput()
        {
            // Yearly kWh is worked back from cost, for example 1000 / 0.10 base rate = 10000 kWh.
            var annualKwh = _energyCost / _system.Utility.BaseRate;

            var oneTimeCosts = _system.Compressors.Sum(x => x.InstallationCost + x.EquipmentCost);
            var annualMaintenanceCosts = _system.Compressors.Sum(x => x.AnnualMaintenanceCost);
            var annualOtherCosts = _system.Compressors.Sum(x => x.OtherAnnualCost);

            //Get the demand cost and peak demand
            var costAndPeak = _demandCostCalculator.CalculateDemandCost(_system.Utility.DemandRate);
            // For example, 500 maintenance + 200 other + 10000 energy + 1500 demand = 12200.
            var annualCost = annualMaintenanceCosts + annualOtherCosts + _energyCost + costAndPeak.DemandCost;

            // These divisions need nonzero total hours, since decimal division by zero throws. For
            // example, 100 scfm for 2000 h plus 50 scfm for 1000 h gives 250000 / 3000 ≈ 83.33
            // scfm.
            var averageFlow = _weightedFlowHours / _annualHours;
            var averagePower = _weightedPowerHours / _annualHours;
            var averagePressure = _weightedPressureHours / _annualHours;
            //We check for 0 in CumulativeShiftOutput. We don't check it here to not clutter
            var averageRunningPressure = _runningAnnualHours == 0 ? 0 : _weightedRunningPressureHours / _runningAnnualHours;
            
            // This reads the summaries that the shift-summary service built from every
            // `UpdateCumulativeValues` call.
            var shiftSummaries = _shiftSummaryService.CalculateShiftSummaries();

            return new CumulativeShiftOutput(_energyCost, annualKwh, annualCost,
                averageFlow, averagePower, averagePressure, averageRunningPressure,
                _annualHours, costAndPeak.DemandCost, costAndPeak.PeakDemand, shiftSummaries);
        }
    }
}
