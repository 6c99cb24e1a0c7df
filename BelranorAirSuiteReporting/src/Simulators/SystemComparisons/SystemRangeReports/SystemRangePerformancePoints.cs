/*
 * Returns the performance points stored for one project, so an object data source can bind to
 * them. The select overload opens its own context and passes it to the overload that runs the
 * query, which also keeps the list in Results.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Belranor.AirSuite.Core.Simulators.SystemComparisons.Output;
using Belranor.AirSuite.Repository.Data;

namespace Belranor.AirSuite.Reporting.Simulators.SystemComparisons.SystemRangeReports
{
    [DataObject]
    public class SystemRangePerformancePoints
    {
        public IList<SystemRangePerformancePoint> Results { get; set; }

        [DataObjectMethod(DataObjectMethodType.Select)]
        public IList<SystemRangePerformancePoint> Get(string projectId)
        {
            var context = new BelranorDataContext();
            return Get(projectId, context);
        }

        public IList<SystemRangePerformancePoint> Get(string projectId, BelranorDataContext context)
        {
            // Throws if projectId is null or not a GUID string.
            var id = new Guid(projectId);
            // ToList runs the query at once, so the rows are loaded while the context is still in
            // use.
            var result = context.SystemRangePerformancePoints.Where(x => x.ProjectId == id).ToList();
            Results = result;
            return result;
        }
    }
}
