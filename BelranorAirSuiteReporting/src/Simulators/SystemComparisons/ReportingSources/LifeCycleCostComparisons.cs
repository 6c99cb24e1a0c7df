using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Belranor.AirSuite.Core.Simulators.SystemComparisons.Output;
using Belranor.AirSuite.Reporting.Simulators.SystemComparisons.IndividualSystemSummaries;
using Belranor.AirSuite.Repository.Data;

namespace Belranor.AirSuite.Reporting.Simulators.SystemComparisons.ReportingSources
{
    /// <summary>
    /// Report data source with the life-cycle cost bars of every system of a project's comparison,
    /// in system order: the cost categories (1 energy, 2 one-time, 3 maintenance, 4 other, 5
    /// negative other) of each, as the individual system summary computes them, without its savings
    /// bars.
    /// </summary>
    [DataObject]
    public class LifeCycleCostComparisons
    {
        public IList<LifeCycleCostComparison> Results { get; set; }

        public int LifeCycleYears { get; set; }

        [DataObjectMethod(DataObjectMethodType.Select)]
        public IList<LifeCycleCostComparison> Get(string projectId)
        {
            var context = new BelranorDataContext();
            return Get(projectId, context);
        }

        public IList<LifeCycleCostComparison> Get(string projectId, BelranorDataContext context)
        {
            var id = new Guid(projectId);
            var systemIds = context.SystemComparisonOutputSystems
                .Where(x => x.ProjectId == id)
                .OrderBy(x => x.SystemIndex)
                .Select(x => x.SystemId)
                .ToList();

            var results = new List<LifeCycleCostComparison>();
            var lifeCycleYears = 0;
            foreach (var systemId in systemIds)
            {
                var costs = IndividualLifeCycleCostComparisons.LifeCycleCostComparisons(context, systemId, out _, out lifeCycleYears);
                results.AddRange(costs.Where(x => x.SortIndex > 0));
            }

            LifeCycleYears = lifeCycleYears;
            Results = results;
            return results;
        }
    }
}
