using Belranor.AirSuite.Core.ReportingModels;
using Belranor.AirSuite.Repository.Data;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Belranor.AirSuite.Reporting.Audits.PressureHistogram
{
    /// <summary>
    /// Report data source with the project's pressure histogram: the bars the audit output saved
    /// for the average pressure (units id 17), lowest first.
    /// </summary>
    [DataObject]
    public class PressureHistogramBars
    {
        private const int PressureUnitsId = 17;

        [DataObjectMethod(DataObjectMethodType.Select)]
        public IList<HistogramBar> Get(string projectId)
        {
            var id = new Guid(projectId);
            using (var context = new BelranorDataContext())
            {
                return context.HistogramBars
                    .Where(x => x.ProjectId == id && x.UnitsId == PressureUnitsId)
                    .OrderBy(x => x.Minimum)
                    .ToList();
            }
        }
    }
}
