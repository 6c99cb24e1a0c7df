/*
 * Holds one compressor's averages for one shift and, at construction, derives an efficiency as
 * power per hundred units of flow, together with a one-decimal display string. A zero average flow
 * or an efficiency above 150 both give zero with an "N/A" display, so the numeric Efficiency is
 * zero whenever the display is "N/A".
 */
using System;

namespace Belranor.AirSuite.Service.Audits.Shifts
{
    public class AuditDataCompressorShiftSummary
    {
        /// <summary>
        /// Set once in the constructor and exposed read-only through Efficiency.
        /// </summary>
        private readonly decimal _efficiency;

        public AuditDataCompressorShiftSummary(
            Guid projectId,
            Guid compressorId,
            int shiftIndex,
            int compressorIndex,
            string shiftName,
            string compressorName,
            decimal averageFlow,
            decimal averagePower,
            decimal ratedFlow,
            decimal annualHours,
            decimal baseRate,
            decimal percentRunTime)
        {
            ProjectId = projectId;
            CompressorId = compressorId;
            ShiftIndex = shiftIndex;
            CompressorIndex = compressorIndex;
            ShiftName = shiftName;
            CompressorName = compressorName;
            AnnualHours = annualHours;
            BaseRate = baseRate;
            AverageFlow = averageFlow;
            AveragePower = averagePower;
            RatedFlow = ratedFlow;
            PercentRunTime = percentRunTime;

            // Checked before dividing, since decimal division by zero throws.
            if (AverageFlow == 0.00m)
            {
                _efficiency = 0.00m;
                EfficiencyDisplay = "N/A";
                return;
            }

            // Example: power 45 and flow 300 give 45 / 300 × 100 = 15.
            var efficiency = (AveragePower / AverageFlow) * 100m;
            // Values above 150 are discarded as unusable; exactly 150 still passes.
            if (efficiency > 150.00m)
            {
                _efficiency = 0.00m;
                EfficiencyDisplay = "N/A";
                return;
            }

            _efficiency = efficiency;
            // N1 gives one decimal place with culture-specific separators, so 15 shows as "15.0".
            EfficiencyDisplay = $"{efficiency:N1}";
        }

        public Guid ProjectId { get; set; }

        public Guid CompressorId { get; }

        public int ShiftIndex { get; set; }

        public int CompressorIndex { get; }

        public string ShiftName { get; set; }

        public string CompressorName { get; }

        public decimal AnnualHours { get; }

        public decimal BaseRate { get; }

        public decimal AveragePower { get; }

        public decimal AverageFlow { get; }

        public decimal Efficiency => _efficiency;

        public string EfficiencyDisplay { get; }

        public decimal RatedFlow { get; set; }

        public decimal PercentRunTime { get; set; }
    }
}
