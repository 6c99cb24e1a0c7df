/*
 * Holds one compressor's averaged flow and power for one shift, and on construction rates them as
 * power per 100 units of flow, shown with one decimal or as N/A. GetSystemShiftSummary then
 * multiplies hours, rate and average power into a yearly figure, expresses average flow as a
 * fraction of rated flow, and passes the rest through.
 */
using System;
using Belranor.AirSuite.Core.AuditModels;

namespace Belranor.AirSuite.Service.Audits.Shifts
{
    public class AuditDataSystemShiftSummary
    {
        /// <summary>
        /// Used only by GetSystemShiftSummary and not exposed as properties.
        /// </summary>
        private readonly decimal _ratedFlow;
        private readonly decimal _requiredFlow;
        
        public AuditDataSystemShiftSummary(
            Guid projectId,
            Guid systemId,
            int shiftIndex,
            int compressorIndex,
            string shiftName,
            string compressorName,
            decimal averageFlow,
            decimal averagePower,
            decimal ratedFlow,
            decimal annualHours,
            decimal baseRate,
            decimal requiredFlow,
            decimal percentRunTime
            )
        {
            ProjectId = projectId;
            SystemId = systemId;
            ShiftIndex = shiftIndex;
            CompressorIndex = compressorIndex;
            ShiftName = shiftName;
            CompressorName = compressorName;
            AnnualHours = annualHours;
            BaseRate = baseRate;
            AverageFlow = averageFlow;
            AveragePower = averagePower;
            _ratedFlow = ratedFlow;
            _requiredFlow = requiredFlow;
            PercentRunTime = percentRunTime;

            // Zero flow would divide by zero, so it is reported as N/A with zero efficiency.
            if (AverageFlow == default)
            {
                Efficiency = default;
                EfficiencyDisplay = "N/A";
            }
            else
            {
                // Power 100 over flow 500 gives 20.0.
                var eff = AveragePower / AverageFlow * 100;

                // Results above 150, such as power 200 over flow 100 giving 200, are also shown as
                // N/A; negative results pass through.
                if (eff > 150)
                {
                    Efficiency = default;
                    EfficiencyDisplay = "N/A";
                }
                else
                {
                    Efficiency = eff;
                    // N1 formats with the current culture's separators.
                    EfficiencyDisplay = $"{eff:N1}";
                }
            }
        }

        /// <summary>
        /// Only ProjectId, ShiftIndex, ShiftName and PercentRunTime can change after construction,
        /// and the summary reads their current values.
        /// </summary>
        public Guid ProjectId { get; set; }
        public Guid SystemId { get; }
        public int ShiftIndex { get; set; }
        public int CompressorIndex { get; }
        public string ShiftName { get; set; }
        public string CompressorName { get; }
        public decimal AnnualHours { get; }
        public decimal BaseRate { get; }
        public decimal AveragePower { get; }
        public decimal AverageFlow { get; }
        public decimal Efficiency { get; }
        public string EfficiencyDisplay { get; }
        public decimal PercentRunTime { get; set; }
        
        public SystemShiftSummary GetSystemShiftSummary()
        {
            // 8000 hours at rate 0.1 with average power 100 give 80,000.
            var year = AnnualHours * BaseRate * AveragePower;
            // A fraction, not a percent: 400 over 500 gives 0.8, and a zero or negative rated flow
            // gives 0.
            var percentOfTotal = _ratedFlow > default(decimal) ? AverageFlow / _ratedFlow : default(decimal);

            return new SystemShiftSummary(
                ProjectId,
                SystemId,
                ShiftIndex,
                CompressorIndex,
                ShiftName,
                AnnualHours,
                year,
                percentOfTotal,
                _requiredFlow,
                PercentRunTime
            );
        }
    }
}
