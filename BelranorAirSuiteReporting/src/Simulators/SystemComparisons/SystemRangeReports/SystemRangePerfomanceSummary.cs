using System;
using System.Collections.Generic;
using System.Linq;
using Belranor.AirSuite.Core.Simulators.SystemComparisons.Output;

namespace Belranor.AirSuite.Reporting.Simulators.SystemComparisons.SystemRangeReports
{
    /// <summary>
    /// One system's row of the range report: the flow range its performance points cover and the
    /// highest power among them; 0 for a system without points.
    /// </summary>
    public class SystemRangePerfomanceSummary
    {
        public SystemRangePerfomanceSummary(Guid systemId, string systemName, IList<SystemRangePerformancePoint> points)
        {
            SystemId = systemId;
            SystemName = systemName;
            MinimumFlow = points.Select(x => x.Flow).DefaultIfEmpty().Min();
            MaximumFlow = points.Select(x => x.Flow).DefaultIfEmpty().Max();
            MaximumPower = points.Select(x => x.PowerValue).DefaultIfEmpty().Max();
        }

        public Guid SystemId { get; }
        public string SystemName { get; }
        public decimal MinimumFlow { get; }
        public decimal MaximumFlow { get; }
        public decimal MaximumPower { get; }
    }
}
