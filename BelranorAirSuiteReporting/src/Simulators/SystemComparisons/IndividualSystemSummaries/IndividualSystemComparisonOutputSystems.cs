using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Belranor.AirSuite.Core.Simulators.SystemComparisons.Output;
using Belranor.AirSuite.Repository.Data;

namespace Belranor.AirSuite.Reporting.Simulators.SystemComparisons.IndividualSystemSummaries
{
    /// <summary>
    /// Report data source comparing one system's output with its project's base system.
    /// </summary>
    [DataObject]
    public class IndividualSystemComparisonOutputSystems
    {
        /// <summary>
        /// The base system's output, then the system's; only the base system's when it is the base.
        /// </summary>
        public IList<SystemComparisonOutputSystem> Results { get; set; }

        /// <summary>
        /// One row, "Difference": the base system's energy and cost figures less the system's, so
        /// savings are positive.
        /// </summary>
        public IList<SystemComparisonOutputSystem> Difference { get; set; }

        [DataObjectMethod(DataObjectMethodType.Select)]
        public IList<SystemComparisonOutputSystem> Get(string systemId)
        {
            var context = new BelranorDataContext();
            return Get(systemId, context);
        }

        /// <summary>
        /// First throws when the system has no output or its project no base system output.
        /// </summary>
        public IList<SystemComparisonOutputSystem> Get(string systemId, BelranorDataContext context)
        {
            var id = new Guid(systemId);
            var system = context.SystemComparisonOutputSystems.First(x => x.SystemId == id);
            var baseSystem = context.SystemComparisonOutputSystems.First(x => x.ProjectId == system.ProjectId && x.IsBaseSystem);

            // The context gives one instance per row, so a base system is listed once.
            Results = new[] { baseSystem, system }.Distinct().ToList();
            Difference = new List<SystemComparisonOutputSystem>
            {
                new SystemComparisonOutputSystem
                {
                    ProjectId = system.ProjectId,
                    SystemId = system.SystemId,
                    SystemName = "Difference",
                    AnnuaKiloWattHours = baseSystem.AnnuaKiloWattHours - system.AnnuaKiloWattHours,
                    PeakDemand = baseSystem.PeakDemand - system.PeakDemand,
                    EnergyCost = baseSystem.EnergyCost - system.EnergyCost,
                    DemandCost = baseSystem.DemandCost - system.DemandCost,
                    MaintenanceCost = baseSystem.MaintenanceCost - system.MaintenanceCost,
                    OtherAnnualCost = baseSystem.OtherAnnualCost - system.OtherAnnualCost,
                    AnnualCost = baseSystem.AnnualCost - system.AnnualCost,
                    OneTimeCost = baseSystem.OneTimeCost - system.OneTimeCost,
                    TotalLifecycleCost = baseSystem.TotalLifecycleCost - system.TotalLifecycleCost
                }
            };

            return Results;
        }
    }
}
