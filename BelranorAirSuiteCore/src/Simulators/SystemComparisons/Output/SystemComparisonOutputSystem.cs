/*
 * Stores one simulated system's results in a system comparison, plus a small per-compressor record
 * tied to a project and system. The main constructor reads identity, sequencing mode and volume
 * from the SimulatorSystem and labels the data as actual, simulated or estimated. It also derives
 * annual cost, lifecycle cost and two efficiency figures from the cost, power and flow arguments.
 * Shift summaries travel with the object but are not mapped to storage.
 */
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Core.SimulatorModels.SystemComparisons;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations.Schema;

namespace Belranor.AirSuite.Core.Simulators.SystemComparisons.Output
{
    public class SystemComparisonOutputSystemCompressor : BaseEntity
    {
        /// <summary>
        /// Name and index are not set here and must be assigned by the caller.
        /// </summary>
        public SystemComparisonOutputSystemCompressor(Guid projectId, Guid systemId)
        {
            ProjectId = projectId;
            SystemId = systemId;
        }
        public Guid ProjectId { get; set; }

        public Guid SystemId { get; set; }

        public string CompressorName { get; set; }

        public int CompressorIndex { get; set; }
    }

    public class SystemComparisonOutputSystem : BaseEntity
    {
        public SystemComparisonOutputSystem()
        {
        }

        /// <summary>
        /// system.ShiftSet must be non-null unless the system is a locked audit system; TotalFlow
        /// must be non-zero or the rated efficiency division throws. No average flow (nothing
        /// running) gives an estimated efficiency of 0.
        /// </summary>
        public SystemComparisonOutputSystem(Guid projectId, SimulatorSystem system, decimal annualKiloWattHours, decimal energyCost, decimal demandCost, decimal peakDemand, decimal onetimeCost, decimal annualMaintenanceCosts, decimal otherAnnualCost, decimal lifeCycleYears, decimal totalFlow, decimal nominalPower, decimal ratedPackagePower, decimal averagePower, decimal averageFlow, decimal averagePressure, decimal annualHours, IList<SystemShiftSummary> shiftSummaries, decimal annualSavings, decimal simplePayback)
        {
            ProjectId = projectId;
            SystemId = system.Id;
            SystemName = system.Name;
            SystemIndex = system.Index;
            IsBaseSystem = system.IsBaseSystem;
            LifeCycleYears = lifeCycleYears;
            TotalFlow = totalFlow;
            NominalPower = nominalPower;
            RatedPackagePower = ratedPackagePower;
            // Energy cost is rounded to 8 places here, but AnnualCost below sums the unrounded
            // argument and rounds only once.
            EnergyCost = Math.Round(energyCost, 8);
            DemandCost = demandCost;
            PeakDemand = peakDemand;
            MaintenanceCost = annualMaintenanceCosts;
            OtherAnnualCost = otherAnnualCost;
            OneTimeCost = onetimeCost;
            // The checks run in order, so a locked audit system is Actual whatever its ShiftSet
            // says, and ShiftSet is read only for other systems.
            if (system.IsLockedAuditSystem)
            {
                DataType = "Actual";
            }
            else if (system.ShiftSet.IsUsingAuditData)
            {
                DataType = "Simulated";
            }
            else
            {
                DataType = "Estimated";
            }
            AnnuaKiloWattHours = Math.Round(annualKiloWattHours, 8);
            // Sums the four yearly costs and leaves out the one-time cost: energy 1000, demand
            // 200, maintenance 300 and other 50 give 1550.
            AnnualCost = Math.Round(energyCost + demandCost + annualMaintenanceCosts + otherAnnualCost, 8);
            // Uses the rounded AnnualCost and the assigned OneTimeCost, so it must come after
            // both. A one-time cost of 5000 plus 1550 over 10 years gives 20500.
            TotalLifecycleCost = OneTimeCost + (AnnualCost * LifeCycleYears);
            AveragePressure = averagePressure;
            AnnualHours = annualHours;
            // Package power per 100 units of total flow, so 150 power over 600 flow gives 25.
            RatedFullLoadEfficiency = Math.Round((RatedPackagePower / TotalFlow) * 100, 8);
            // Same ratio as the rated figure but built from averages: average power 90 and flow
            // 450 give 20.
            AverageEstimatedEfficiency = averageFlow == 0 ? 0 : Math.Round((averagePower / averageFlow) * 100, 8);
            // Locked audit systems show a fixed label instead of the system's sequencing mode.
            SequenceMode = system.IsLockedAuditSystem ? "Measured/NA" : system.SequencingMode;
            SystemVolume = system.SystemVolume;
            ShiftSummaries = shiftSummaries;
            AnnualSavings = annualSavings;
            SimplePayback = simplePayback;
        }

        #region Measured

        public Guid ProjectId { get; set; }

        public Guid SystemId { get; set; }

        public string SystemName { get; set; }

        public int SystemIndex { get; set; }

        public bool IsBaseSystem { get; set; }

        public decimal LifeCycleYears { get; set; }

        public decimal TotalLifecycleCost { get; set; }

        public decimal OneTimeCost { get; set; }

        public decimal AnnualSavings { get; set; }

        public decimal SimplePayback { get; set; }

        public decimal TotalFlow { get; set; }

        public decimal NominalPower { get; set; }

        public decimal RatedPackagePower { get; set; }

        public decimal RatedFullLoadEfficiency { get; set; }

        public decimal AverageEstimatedEfficiency { get; set; }

        public decimal EnergyCost { get; set; }

        /// <summary>
        /// DefaultValue only describes a default to tools and does not set the property, which the
        /// constructor assigns.
        /// </summary>
        [DefaultValue(0)]
        public decimal DemandCost { get; set; }

        public decimal PeakDemand { get; set; }

        public decimal MaintenanceCost { get; set; }

        public decimal OtherAnnualCost { get; set; }

        public string DataType { get; set; }

        public decimal AnnuaKiloWattHours { get; set; }

        public decimal AnnualCost { get; set; }

        public decimal AnnualHours { get; set; }

        public decimal AveragePressure { get; set; }

        public string SequenceMode { get; set; }

        public decimal SystemVolume { get; set; }

        /// <summary>
        /// Not mapped, so the shift summaries are held only in memory next to the stored fields.
        /// </summary>
        [NotMapped]
        public IList<SystemShiftSummary> ShiftSummaries { get; set; }

        #endregion
    }
}
