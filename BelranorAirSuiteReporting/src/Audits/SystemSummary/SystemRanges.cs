/*
 * Builds chart bars for one project's system summary. It loads a summary row for the project and
 * passes it to SystemPointsChunker.GetSystemRanges with 10000. Each returned range then becomes
 * three min/max bars.
 */
using Belranor.AirSuite.Reporting.Audits.Common;
using Belranor.AirSuite.Reporting.Utility;
using Belranor.AirSuite.Repository.Data;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Belranor.AirSuite.Reporting.Audits.SystemSummary
{
    [DataObject]
    public class SystemRanges
    {
        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select)]
        public IList<BarRange> Get(string projectId)
        {
            var context = new BelranorDataContext();

            var newList = new List<BarRange>();

            // new Guid throws FormatException when projectId is not GUID text.
            var id = new Guid(projectId);

            // First throws InvalidOperationException when the project has no summary row.
            var records = context.AuditOutputSystemSummaries.First(x => x.ProjectId == id);

            var SystemRangeChunker = new SystemPointsChunker();

            var ranges = SystemRangeChunker.GetSystemRanges(id, records, 10000);

            foreach (var range in ranges)
            {
                var itemFlow = new BarRange("Flow", range.SampleNumber, range.SampleTime, range.MinFlow, range.MaxFlow);
                var itemPower = new BarRange("Power", range.SampleNumber, range.SampleTime, range.MinPower, range.MaxPower);
                var itemPressure = new BarRange("Pressure", range.SampleNumber, range.SampleTime, range.MinPressure, range.MaxPressure);

                // Bars go in the order Flow, Power, Pressure within each range, so n ranges yield
                // 3n bars.
                newList.Add(itemFlow);
                newList.Add(itemPower);
                newList.Add(itemPressure);
            }

            return newList;
        }
    }
}
