/*
 * Exposes one audit shift's power, flow and name as read-only values, with flags that mark which
 * weekday shift or weekend day it is.
 */
namespace Belranor.AirSuite.Core.Simulators.SystemComparisons.Output
{
    public interface IAuditSystemShift
    {
        decimal Power { get; }
        decimal Flow { get; }
        string ShiftName { get; }
        /// <summary>
        /// Nothing here requires exactly one of the five flags to be true.
        /// </summary>
        bool IsShift1 { get; }
        bool IsShift2 { get; }
        bool IsShift3 { get; }
        bool IsShiftSaturday { get; }
        bool IsShiftSunday { get; }
    }
}
