using System;

namespace Belranor.AirSuite.Core.AuditModels
{
    /// <summary>
    /// One compressor's figures in one shift of a compared system: its cost, its share of
    /// capacity and its run time, with the shift's hours and required flow.
    /// </summary>
    public class SystemShiftSummary : BaseEntity
    {
        /// <summary>
        /// Needed to load stored summaries.
        /// </summary>
        public SystemShiftSummary()
        {
        }

        public SystemShiftSummary(Guid projectId, Guid systemId, int shiftIndex, int compressorIndex, string shiftName, decimal annualHours, decimal cost, decimal percentCapacity, decimal requiredFlow, decimal percentRunTime)
        {
            ProjectId = projectId;
            SystemId = systemId;
            ShiftIndex = shiftIndex;
            CompressorIndex = compressorIndex;
            ShiftName = shiftName;
            AnnualHours = annualHours;
            Cost = cost;
            PercentCapacity = percentCapacity;
            RequiredFlow = requiredFlow;
            PercentRunTime = percentRunTime;
        }

        public Guid ProjectId { get; set; }
        public Guid SystemId { get; set; }
        public int ShiftIndex { get; set; }
        public int CompressorIndex { get; set; }
        public string ShiftName { get; set; }
        public decimal AnnualHours { get; set; }
        public decimal Cost { get; set; }
        public decimal PercentCapacity { get; set; }
        public decimal RequiredFlow { get; set; }
        public decimal PercentRunTime { get; set; }
    }
}
