/*
 * Holds one system's comparison result, taking all of its stored values from a
 * `CumulativeShiftOutput` and the life-cycle length it is given. Cost sums are recomputed from
 * `System.Compressors` on each read. `AnnualCost` combines them with the stored energy and demand
 * costs in the same way `CumulativeShiftsCalculator` does. Unlike the locked variant, it carries
 * an average running pressure, which counts only shifts with a running compressor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Belranor.AirSuite.Core;
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Core.Simulators.SystemComparisons.Output;
using Belranor.AirSuite.Core.SimulatorModels.SystemComparisons;

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Systems
{
    /// <inheritdoc />
    public class SystemComparisonOutput : ISystemComparisonOutput
    {
        /// <summary>
        /// All stored values are copied out of the cumulative output when the object is built, so
        /// later changes to that object do not reach this one.
        /// </summary>
        public SystemComparisonOutput(Guid projectId, SimulatorSystem system,
            decimal lifeCycleYears, CumulativeShiftOutput cumulativeShiftOutput)
        {
            // The system is kept by reference, and every cost property below reads its
            // compressors.
            System = system;
            LifeCycleYears = lifeCycleYears;
            ProjectId = projectId;
            DemandCost = cumulativeShiftOutput.DemandCost;
            PeakDemand = cumulativeShiftOutput.PeakDemand;
            AnnualHours = cumulativeShiftOutput.AnnualHours;
            EnergyCost = cumulativeShiftOutput.EnergyCost;
            AnnualKiloWattHours = cumulativeShiftOutput.AnnualKiloWattHours;
            AverageFlow = cumulativeShiftOutput.AverageFlow;
            AveragePower = cumulativeShiftOutput.AveragePower;
            AveragePressure = cumulativeShiftOutput.AveragePressure;
            AverageRunningPressure = cumulativeShiftOutput.AverageRunningPressure;
            ShiftSummaries = cumulativeShiftOutput.ShiftSummaries;
        }

        /// <inheritdoc />
        public SimulatorSystem System { get; }

        /// <inheritdoc />
        public decimal LifeCycleYears { get; }

        /// <inheritdoc />
        public Guid ProjectId { get; }
        
        /// <inheritdoc />
        public Guid SystemId => System.Id;

        /// <inheritdoc />
        public decimal OneTimeCosts => System.Compressors.Sum(x => x.InstallationCost + x.EquipmentCost);

        /// <inheritdoc />
        public decimal EnergyCost { get; }

        /// <inheritdoc />
        public decimal AnnualMaintenanceCosts => System.Compressors.Sum(x => x.AnnualMaintenanceCost);

        /// <inheritdoc />
        public decimal OtherAnnualCosts => System.Compressors.Sum(x => x.OtherAnnualCost);

        /// <inheritdoc />
        public decimal AnnualKiloWattHours { get; }

        /// <inheritdoc />
        public decimal DemandCost { get; }

        /// <inheritdoc />
        public decimal PeakDemand { get; }

        /// <inheritdoc />
        public decimal AnnualHours { get; }

        /// <inheritdoc />
        public bool IsBaseSystem => System.IsBaseSystem;

        /// <inheritdoc />
        public decimal AnnualCost => AnnualMaintenanceCosts + OtherAnnualCosts + EnergyCost + DemandCost;

        /// <inheritdoc />
        public decimal AverageFlow { get; }

        /// <inheritdoc />
        public decimal AveragePower { get; }

        /// <inheritdoc />
        public decimal AveragePressure { get; }

        /// <inheritdoc />
        public decimal AverageRunningPressure { get; }

        /// <inheritdoc />
        public IList<SystemShiftSummary> ShiftSummaries { get; set; }

        /// <inheritdoc />
        public void Dispose()
        {
        }
    }
}
