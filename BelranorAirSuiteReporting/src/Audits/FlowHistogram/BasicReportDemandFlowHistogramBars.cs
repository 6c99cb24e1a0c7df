using Belranor.AirSuite.Core.ReportingModels;
using Belranor.AirSuite.Repository.Data;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Belranor.AirSuite.Reporting.Audits.FlowHistogram
{
    /// <summary>
    /// Report data source with the project's demand flow histogram: the ten bars the audit output
    /// saved for the running average flow (units id 3), lowest first.
    /// </summary>
    [DataObject]
    public class BasicReportDemandFlowHistogramBars
    {
        private const int FlowUnitsId = 3;

        public IList<HistogramBar> Results { get; set; }

        [DataObjectMethod(DataObjectMethodType.Select)]
        public IList<HistogramBar> Get(string projectId)
        {
            var context = new BelranorDataContext();
            return Get(projectId, context);
        }

        public IList<HistogramBar> Get(string projectId, BelranorDataContext context)
        {
            var id = new Guid(projectId);
            Results = context.HistogramBars
                .Where(x => x.ProjectId == id && x.UnitsId == FlowUnitsId)
                .OrderBy(x => x.Minimum)
                .ToList();

            return Results;
        }
    }
}
