using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Belranor.AirSuite.Repository.Data;

namespace Belranor.AirSuite.Reporting.Simulators.SystemComparisons.SystemRangeReports
{
    /// <summary>
    /// Report data source with one range summary per system of a project's comparison, in system
    /// order.
    /// </summary>
    [DataObject]
    public class SystemRangePerfomanceSummaries
    {
        public IList<SystemRangePerfomanceSummary> Results { get; set; }

        [DataObjectMethod(DataObjectMethodType.Select)]
        public IList<SystemRangePerfomanceSummary> Get(string projectId)
        {
            var context = new BelranorDataContext();
            return Get(projectId, context);
        }

        public IList<SystemRangePerfomanceSummary> Get(string projectId, BelranorDataContext context)
        {
            var result = GetOutputs(context, new Guid(projectId));
            Results = result;
            return result;
        }

        /// <summary>
        /// One summary per comparison output system of the project, from that system's range
        /// performance points.
        /// </summary>
        public static List<SystemRangePerfomanceSummary> GetOutputs(BelranorDataContext context, Guid projectId)
        {
            var points = context.SystemRangePerformancePoints.Where(x => x.ProjectId == projectId).ToList();

            return context.SystemComparisonOutputSystems
                .Where(x => x.ProjectId == projectId)
                .OrderBy(x => x.SystemIndex)
                .ToList()
                .Select(x => new SystemRangePerfomanceSummary(x.SystemId, x.SystemName, points.Where(p => p.SystemId == x.SystemId).ToList()))
                .ToList();
        }
    }
}
