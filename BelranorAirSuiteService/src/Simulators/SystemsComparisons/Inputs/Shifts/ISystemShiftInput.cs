/*
 * Describes one shift for evaluation: its index, its required flow as a FlowAcfm object and as a
 * decimal, the underlying audit shift, annual hours, duration in seconds and timestamp.
 */
#region Usings

using System;
using Belranor.AirSuite.Core.Simulators.SystemComparisons.Output;
using Belranor.AirSuite.Core.Units.Flow;

#endregion

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.Shifts
{
    public interface ISystemShiftInput
    {
        int Index { get; }
        FlowAcfm RequiredFlow { get; }
        IAuditSystemShift AuditSystemShift { get; }

        decimal AnnualHours { get; }
        decimal ShiftDurationSeconds { get; }


        decimal GetRequiredFlowAcfm();
        DateTime ShiftDateTime { get; }
    }
}
