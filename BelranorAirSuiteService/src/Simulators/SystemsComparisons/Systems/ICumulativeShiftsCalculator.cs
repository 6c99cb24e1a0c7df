using Belranor.AirSuite.Core.SimulatorModels.SystemComparisons;

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Systems
{
    /// <summary>
    /// Collects running totals across shifts for one system. Call SetSystem first, then update once
    /// per shift.
    /// </summary>
    public interface ICumulativeShiftsCalculator
    {
        /// <summary>
        /// set the system to analyze
        /// </summary>
        void SetSystem(System.Guid projectId, SimulatorSystem system,
            Calculators.DemandCosts.IDemandCostCalculator demandCostCalculator,
            Shifts.IShiftSummaryService shiftSummaryService);
        /// <summary>
        /// update the cumulative costs, kw, etc.  for shift
        /// ensure all shifts are run before attempting to get the output
        /// </summary>
        void UpdateCumulativeValues(Core.Simulators.SystemComparisons.Output.OutputSystemShift shift);

        /// <summary>
        /// Read only after every shift has been passed to UpdateCumulativeValues, or the totals are
        /// partial.
        /// </summary>
        CumulativeShiftOutput GetCumulativeShiftsOutput();
    }
}
