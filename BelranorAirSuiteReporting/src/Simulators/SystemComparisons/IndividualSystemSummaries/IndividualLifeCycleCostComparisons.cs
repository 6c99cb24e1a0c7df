/*
 * Builds two six-row life-cycle cost breakdowns for a report: one for a chosen system and one for
 * the base system of the same project. The single-string Get opens a new data context and
 * delegates to the overload. That overload parses the id, calls the static builder, and stores the
 * year count and both lists on the instance before returning the proposed list. The builder scales
 * annual figures by the simulator's life-cycle years. It splits savings and other annual costs
 * into paired rows by sign. LifeCycleYears, ProposedSystem and BaseSystem hold values only after a
 * Get call.
 */
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Core.SimulatorModels;
using Belranor.AirSuite.Core.Simulators.SystemComparisons;
using Belranor.AirSuite.Core.Simulators.SystemComparisons.Output;
using Belranor.AirSuite.Repository.Data;
using Belranor.AirSuite.Reporting.Simulators.SystemComparisons.ReportingSources;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Belranor.AirSuite.Reporting.Simulators.SystemComparisons.IndividualSystemSummaries
{
    [DataObject]
    public class IndividualLifeCycleCostComparisons
    {
        /// <summary>
        /// Select method for data-source binding; the argument is matched against a system id in
        /// the builder, not against a project id.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public IList<LifeCycleCostComparison> Get(string projectId)
        {
            var db = new BelranorDataContext();
            return Get(projectId, db);
        }

        /// <summary>
        /// Holds the rounded year count from the last Get; zero until then.
        /// </summary>
        public int LifeCycleYears { get; set; }
        public IList<LifeCycleCostComparison> ProposedSystem { get; set; }
        public IList<LifeCycleCostComparison> BaseSystem { get; set; }

        public IList<LifeCycleCostComparison> Get(string entityId, BelranorDataContext context)
        {
            // A string that is not a valid GUID makes this constructor throw before any query
            // runs.
            var systemId = new Guid(entityId);
            // The base list and the year count come back through out parameters and are copied
            // onto the instance below.
            var proposedSystemCosts = LifeCycleCostComparisons(context, systemId, out List<LifeCycleCostComparison> baseSystemsCosts, out int lifeCycleYears);
            LifeCycleYears = lifeCycleYears;
            ProposedSystem = proposedSystemCosts;
            BaseSystem = baseSystemsCosts;
            return proposedSystemCosts;
        }

        public IndividualLifeCycleCostComparisons()
        {
        }

        /// <summary>
        /// Each First call throws InvalidOperationException when nothing matches: an unknown system
        /// id, a project with no base system, or no simulator with a system comparison.
        /// </summary>
        public static List<LifeCycleCostComparison> LifeCycleCostComparisons(BelranorDataContext context, Guid id, out List<LifeCycleCostComparison> baseOutputs, out int lifeCycleYears)
        {
            var system = context.SystemComparisonOutputSystems
              .First(x => x.SystemId == id);

            // If the chosen system is itself the base system, this can return the same record, and
            // both lists then describe one system.
            var baseSystem = context.SystemComparisonOutputSystems
              .First(x => x.ProjectId == system.ProjectId && x.IsBaseSystem);

            var costs = new List<LifeCycleCostComparison>();

            baseOutputs = new List<LifeCycleCostComparison>();
            var simulator = context.Projects
                                .First(x => x.Id == system.ProjectId)
                                .Simulators
                                .First(x => x.SystemComparison != null)
                                .SystemComparison;

            // Only this reported count is rounded, and Math.Round uses banker's rounding, so 14.5
            // gives 14. The cost products below use the unrounded LifeCycleYears.
            lifeCycleYears = (int)Math.Round(simulator.LifeCycleYears, 0);

            // Both savings rows carry the proposed system's id and name, even though the second
            // one goes into the base list.
            LifeCycleCostComparison annualSavings1;
            LifeCycleCostComparison annualSavings2;

            // Savings are not scaled by years. An AnnualSavings of 1200 puts 1200 in the proposed
            // row and 0 in the base row. A value of -300 puts 0 in the proposed row and 300 in the
            // base row.
            if (system.AnnualSavings <= 0)
            {
                annualSavings1 = new LifeCycleCostComparison(system.Id, 0, system.SystemName, "Savings", 0, system.IsBaseSystem);
                annualSavings2 = new LifeCycleCostComparison(system.Id, 0, system.SystemName, "Savings", system.AnnualSavings * -1, system.IsBaseSystem);
            }
            else
            {
                annualSavings1 = new LifeCycleCostComparison(system.Id, 0, system.SystemName, "Savings", system.AnnualSavings, system.IsBaseSystem);
                annualSavings2 = new LifeCycleCostComparison(system.Id, 0, system.SystemName, "Savings", 0, system.IsBaseSystem);
            }

            // Energy and demand are summed per year and then scaled; for example (5000 + 1000) *
            // 15 years = 90000.
            var proposedEnergyCost = new LifeCycleCostComparison(system.Id, 1, system.SystemName, "Energy Cost", (system.EnergyCost + system.DemandCost) * simulator.LifeCycleYears, system.IsBaseSystem);
            // A one-time cost is taken as is, without the year factor.
            var proposedOneTimeCost = new LifeCycleCostComparison(system.Id, 2, system.SystemName, "One Time Costs", system.OneTimeCost, system.IsBaseSystem);
            var proposedMaintenanceCost = new LifeCycleCostComparison(system.Id, 3, system.SystemName, "Maintenance Cost", system.MaintenanceCost * simulator.LifeCycleYears, system.IsBaseSystem);
            LifeCycleCostComparison proposedOtherCosts1;
            LifeCycleCostComparison proposedOtherCosts2;

            // A negative annual cost moves to sort key 5 as a positive amount. For example, -200
            // over 10 years gives 0 at key 4 and 2000 at key 5.
            if (system.OtherAnnualCost <= 0)
            {
                proposedOtherCosts1 = new LifeCycleCostComparison(system.Id, 4, system.SystemName, "Other Annual Costs", 0, system.IsBaseSystem);
                proposedOtherCosts2 = new LifeCycleCostComparison(system.Id, 5, system.SystemName, "Negative Other Annual Costs", system.OtherAnnualCost * -1 * simulator.LifeCycleYears, system.IsBaseSystem);
            }
            else
            {
                proposedOtherCosts1 = new LifeCycleCostComparison(system.Id, 4, system.SystemName, "Other Annual Costs", system.OtherAnnualCost * simulator.LifeCycleYears, system.IsBaseSystem);
                proposedOtherCosts2 = new LifeCycleCostComparison(system.Id, 5, system.SystemName, "Negative Other Annual Costs", 0, system.IsBaseSystem);
            }

            // Rows are added in sort-key order 0 to 5, so each list has exactly six rows, one per
            // key.
            costs.Add(annualSavings1);
            costs.Add(proposedEnergyCost);
            costs.Add(proposedOneTimeCost);
            costs.Add(proposedMaintenanceCost);
            costs.Add(proposedOtherCosts1);
            costs.Add(proposedOtherCosts2);

            var baseSystemEnergyCost = new LifeCycleCostComparison(baseSystem.Id, 1, baseSystem.SystemName, "Energy Cost", (baseSystem.EnergyCost + baseSystem.DemandCost) * simulator.LifeCycleYears, baseSystem.IsBaseSystem);
            var baseSystemOneTimeCost = new LifeCycleCostComparison(baseSystem.Id, 2, baseSystem.SystemName, "One Time Costs", baseSystem.OneTimeCost, baseSystem.IsBaseSystem);
            var baseSystemMaintenanceCost = new LifeCycleCostComparison(baseSystem.Id, 3, baseSystem.SystemName, "Maintenance Cost", baseSystem.MaintenanceCost * simulator.LifeCycleYears, baseSystem.IsBaseSystem);
            LifeCycleCostComparison baseSystemOtherCosts1;
            LifeCycleCostComparison baseSystemOtherCosts2;

            if (baseSystem.OtherAnnualCost <= 0)
            {
                baseSystemOtherCosts1 = new LifeCycleCostComparison(baseSystem.Id, 4, baseSystem.SystemName, "Other Annual Costs", 0, baseSystem.IsBaseSystem);
                baseSystemOtherCosts2 = new LifeCycleCostComparison(baseSystem.Id, 5, baseSystem.SystemName, "Negative Other Annual Costs", baseSystem.OtherAnnualCost * -1 * simulator.LifeCycleYears, baseSystem.IsBaseSystem);
            }
            else
            {
                baseSystemOtherCosts1 = new LifeCycleCostComparison(baseSystem.Id, 4, baseSystem.SystemName, "Other Annual Costs", (baseSystem.OtherAnnualCost * simulator.LifeCycleYears), baseSystem.IsBaseSystem);
                baseSystemOtherCosts2 = new LifeCycleCostComparison(baseSystem.Id, 5, baseSystem.SystemName, "Negative Other Annual Costs", 0, baseSystem.IsBaseSystem);
            }

            // The base list's key-0 row is the proposed system's second savings row, because the
            // base system's own savings are never read.
            baseOutputs.Add(annualSavings2);
            baseOutputs.Add(baseSystemEnergyCost);
            baseOutputs.Add(baseSystemOneTimeCost);
            baseOutputs.Add(baseSystemMaintenanceCost);
            baseOutputs.Add(baseSystemOtherCosts1);
            baseOutputs.Add(baseSystemOtherCosts2);

            // Only the proposed list is returned; the base list reaches callers through
            // baseOutputs.
            return costs;
        }
    }
}
