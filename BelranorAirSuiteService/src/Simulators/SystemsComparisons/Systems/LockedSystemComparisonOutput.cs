/*
 * Holds the comparison output for a locked system, built from totals and averages the caller has
 * already worked out instead of from a `CumulativeShiftOutput`. Stored values are fixed at
 * construction. The cost sums are worked out again from `System.Compressors` on each read, so any
 * change to those compressors shows up in them. It has no running-pressure value, and its shift
 * list is always empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Belranor.AirSuite.Core;
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Core.Simulators.SystemComparisons.Output;
using Belranor.AirSuite.Core.SimulatorModels.SystemComparisons;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Calculators.Payback;

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Systems
{
    /// <summary>
    /// <see cref="ISystemComparisonOutput"/> wrapper for LockedSystemComparisonOutput
    /// </summary>
    public class LockedSystemComparisonOutput : ISystemComparisonOutput
    {
        /// <summary>
        /// This starts as an empty list and can be replaced or filled by callers.
        /// </summary>
        public IList<SystemRangePerformancePoint> SystemRangePerformancePoints { get; set; } = new List<SystemRangePerformancePoint>();

        /// <summary>
        /// Each argument is stored as given, with no checks and no derived values.
        /// </summary>
        public LockedSystemComparisonOutput(Guid projectId, SimulatorSystem system, decimal annualKiloWattHours, decimal energyCost, decimal demandCost, decimal peakDemand,
            decimal lifeCycleYears, decimal averagePower, decimal averageFlow, decimal averagePressure, decimal annualHours, IList<SystemShiftSummary> shiftSummaries)
        {
            System = system;
            LifeCycleYears = lifeCycleYears;
            AveragePower = averagePower;
            AverageFlow = averageFlow;
            ProjectId = projectId;
            AnnualKiloWattHours = annualKiloWattHours;
            EnergyCost = energyCost;
            DemandCost = demandCost;
            PeakDemand = peakDemand;
            AveragePressure = averagePressure;
            AnnualHours = annualHours;
            ShiftSummaries = shiftSummaries;
        }

        /// <inheritdoc />
        public SimulatorSystem System { get; }

        /// <inheritdoc />
        public decimal LifeCycleYears { get; }

        /// <inheritdoc />
        public decimal AveragePower { get; }

        /// <inheritdoc />
        public decimal AverageFlow { get; }

        /// <inheritdoc />
        public Guid ProjectId { get; }

        /// <inheritdoc />
        public Guid SystemId => System.Id;

        /// <inheritdoc />
        public bool IsBaseSystem => System.IsBaseSystem;

        /// <inheritdoc />
        //This is used to create the output system so we can keep it empty here
        public IEnumerable<OutputSystemShift> Shifts => Enumerable.Empty<OutputSystemShift>();

        /// <inheritdoc />
        public decimal OneTimeCosts => System.Compressors.Sum(x => x.InstallationCost + x.EquipmentCost);

        /// <inheritdoc />
        public decimal AnnualMaintenanceCosts => System.Compressors.Sum(x => x.AnnualMaintenanceCost);

        /// <inheritdoc />
        public decimal OtherAnnualCosts => System.Compressors.Sum(x => x.OtherAnnualCost);

        /// <inheritdoc />
        public decimal AnnualKiloWattHours { get; }

        /// <inheritdoc />
        public decimal EnergyCost { get; }

        /// <inheritdoc />
        public decimal DemandCost { get; }

        /// <inheritdoc />
        public decimal PeakDemand { get; }

        /// <inheritdoc />
        public decimal AnnualHours { get; }

        /// <inheritdoc />
        public decimal AnnualCost => AnnualMaintenanceCosts + OtherAnnualCosts + EnergyCost + DemandCost;

        /// <inheritdoc />
        public decimal AveragePressure { get; }

        /// <inheritdoc />
        public IList<SystemShiftSummary> ShiftSummaries { get; set; }

        /// <inheritdoc />
        public void Dispose()
        {
        }
    }
}
