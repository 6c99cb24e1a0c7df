/*
 * Immutable record of one shift's demand, yearly weight and duration, plus the audit shift it maps
 * to; only ShiftDateTime can be changed after construction.
 */
using System;
using Belranor.AirSuite.Core.Units.Flow;
using Belranor.AirSuite.Core.Simulators.SystemComparisons.Output;

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.Shifts
{
    public class SystemShiftInput : ISystemShiftInput
    {
        public SystemShiftInput(int index, FlowAcfm requiredFlow, decimal annualHours, decimal shiftDurationSeconds, DateTime shiftDateTime, IAuditSystemShift auditSystemShift)
        {
            Index = index;
            RequiredFlow = requiredFlow;
            AnnualHours = annualHours;
            ShiftDurationSeconds = shiftDurationSeconds;
            ShiftDateTime = shiftDateTime;
            AuditSystemShift = auditSystemShift;
        }

        public int Index { get; }
        public FlowAcfm RequiredFlow { get; }
        public decimal AnnualHours { get; }
        /// <summary>
        /// The audit path passes the sample rate here, and the manual path passes hours per shift
        /// times 3600.
        /// </summary>
        public decimal ShiftDurationSeconds { get; }
        public DateTime ShiftDateTime { get; set; }

        public IAuditSystemShift AuditSystemShift { get; }

        /// <summary>
        /// Returns the raw number held by RequiredFlow, without any unit conversion.
        /// </summary>
        public decimal GetRequiredFlowAcfm()
        {
            return RequiredFlow.Value;
        }
    }
}
