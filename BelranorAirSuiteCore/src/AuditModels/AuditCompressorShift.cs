using System;

namespace Belranor.AirSuite.Core.AuditModels
{
    /// <summary>
    /// One audited compressor in one of the audit system shifts: its annual cost, the share of its
    /// rated flow it delivered and the share of the time it ran.
    /// </summary>
    public class AuditCompressorShift : BaseEntity
    {
        public AuditCompressorShift()
        {
        }

        public AuditCompressorShift(Guid projectId, Guid compressorId, int shiftIndex, int compressorIndex,
            string shiftName, decimal annualHours, decimal cost, decimal percentCapacity, decimal percentRunTime)
        {
            ProjectId = projectId;
            CompressorId = compressorId;
            ShiftIndex = shiftIndex;
            CompressorIndex = compressorIndex;
            ShiftName = shiftName;
            AnnualHours = annualHours;
            Cost = cost;
            PercentCapacity = percentCapacity;
            PercentRunTime = percentRunTime;
        }

        public Guid ProjectId { get; set; }
        public Guid CompressorId { get; set; }
        /// <summary>
        /// The Index of the AuditSystemShift this row belongs to.
        /// </summary>
        public int ShiftIndex { get; set; }
        public int CompressorIndex { get; set; }
        public string ShiftName { get; set; }
        public decimal AnnualHours { get; set; }
        public decimal Cost { get; set; }
        public decimal PercentCapacity { get; set; }
        public decimal PercentRunTime { get; set; }
    }
}
