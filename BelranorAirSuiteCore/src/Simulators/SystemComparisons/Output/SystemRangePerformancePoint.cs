/*
 * One flow and power point in a system's performance over a range. It is tagged with system and
 * project ids, the system name and a sort index for ordering.
 */
using System;

namespace Belranor.AirSuite.Core.Simulators.SystemComparisons.Output
{
    public class SystemRangePerformancePoint : BaseEntity
    {
        /// <summary>
        /// Internal, so only code in this assembly can create an empty point.
        /// </summary>
        internal SystemRangePerformancePoint()
        {
        }

        public SystemRangePerformancePoint(Guid systemId, Guid projectId, string systemName, int sortIndex, decimal flow, decimal powerValue)
        {
            SystemId = systemId;
            ProjectId = projectId;
            SystemName = systemName;
            SortIndex = sortIndex;
            Flow = flow;
            PowerValue = powerValue;
        }

        public Guid SystemId { get; set; }
        public Guid ProjectId { get; set; }
        public string SystemName { get; set; }

        public int SortIndex { get; set; }

        public decimal Flow { get; set; }
        public decimal PowerValue { get; set; }
    }
}
