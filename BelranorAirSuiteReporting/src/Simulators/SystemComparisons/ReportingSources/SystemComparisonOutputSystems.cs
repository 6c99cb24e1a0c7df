/*
 * Loads the stored system-comparison output rows for one project, together with the comparison's
 * life-cycle length, for binding as a report data source. The string overload parses the id and
 * opens its own data context. The context overload stores both results on the instance, so callers
 * can read Results and LifeCycleYears after Get returns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Belranor.AirSuite.Core.Simulators.SystemComparisons.Output;
using Belranor.AirSuite.Repository.Data;

namespace Belranor.AirSuite.Reporting.Simulators.SystemComparisons.ReportingSources
{
    [DataObject]
    public class SystemComparisonOutputSystems
    {
        public IList<SystemComparisonOutputSystem> Results { get; set; }

        public int LifeCycleYears { get; set; }

        [DataObjectMethod(DataObjectMethodType.Select)]
        public IList<SystemComparisonOutputSystem> Get(string projectId)
        {
            var context = new BelranorDataContext();
            return Get(projectId, context);
        }

        public IList<SystemComparisonOutputSystem> Get(string projectId, BelranorDataContext context)
        {
            // Throws FormatException if projectId is not a valid Guid string.
            var id = new Guid(projectId);
            var outputs = GetOutputs(context, id, out var lifeCycleYears);
            LifeCycleYears = lifeCycleYears;
            Results = outputs;
            return outputs;
        }

        public static List<SystemComparisonOutputSystem> GetOutputs(BelranorDataContext context, Guid id, out int lifeCycleYears)
        {
            var outputSystems = context.SystemComparisonOutputSystems.Where(x => x.ProjectId == id);

            // First throws if the project is missing or has no simulator with a SystemComparison.
            var systemComparison = context.Projects.First(x => x.Id == id).Simulators.First(x => x.SystemComparison != null).SystemComparison;

            // Math.Round without a mode rounds midpoints to even, so 12.5 years becomes 12 and
            // 13.5 becomes 14.
            lifeCycleYears = (int)Math.Round(systemComparison.LifeCycleYears, 0);

            return outputSystems.ToList();
        }
    }
}
