/*
 * Five IAuditSystemShift types, one per shift: three weekday shifts, Saturday and Sunday. Each has
 * static start and end times, fixed display text and exactly one true IsShift flag matching its
 * type. Power and Flow are fixed by the constructor and are 0 when the parameterless one is used.
 */
using System;

namespace Belranor.AirSuite.Core.Simulators.SystemComparisons.Output
{
    public class Shift1 : IAuditSystemShift
    {
        /// <summary>
        /// Start and end are both inclusive to the second, so 07:00:00 to 14:59:59 covers the eight
        /// hours up to the moment Shift2 starts at 15:00:00.
        /// </summary>
        public static TimeSpan ShiftStart { get; } = new TimeSpan(7, 0, 0);
        public static TimeSpan ShiftEnd { get; } = new TimeSpan(14, 59, 59);

        public Shift1()
        { }

        /// <summary>
        /// Power and Flow are get-only, so this is the only place to give them values.
        /// </summary>
        public Shift1(decimal power, decimal flow)
        {
            Power = power;
            Flow = flow;
        }

        public string ShiftName
        {
            get { return "Shift 1, M-F 7 AM - 3 PM"; }
        }

        /// <summary>
        /// Each of the five types returns true for exactly one flag, and here that flag is
        /// IsShift1.
        /// </summary>
        public bool IsShift1
        {
            get { return true; }
        }

        public bool IsShift2
        {
            get { return false; }
        }

        public bool IsShift3
        {
            get { return false; }
        }

        public bool IsShiftSaturday
        {
            get { return false; }
        }

        public bool IsShiftSunday
        {
            get { return false; }
        }

        /// <summary>
        /// Zero when the parameterless constructor is used, since nothing else sets it.
        /// </summary>
        public decimal Power { get; }

        public decimal Flow { get; }
    }

    public class Shift2 : IAuditSystemShift
    {
        /// <summary>
        /// Follows Shift1 with no gap, running from 15:00:00 to 22:59:59.
        /// </summary>
        public static TimeSpan ShiftStart { get; } = new TimeSpan(15, 0, 0);
        public static TimeSpan ShiftEnd { get; } = new TimeSpan(22, 59, 59);

        public Shift2()
        { }

        public Shift2(decimal power, decimal flow)
        {
            Power = power;
            Flow = flow;
        }

        public string ShiftName
        {
            get { return "Shift 2, M-F 3 PM - 11 PM"; }
        }

        public bool IsShift1
        {
            get { return false; }
        }

        public bool IsShift2
        {
            get { return true; }
        }

        public bool IsShift3
        {
            get { return false; }
        }

        public bool IsShiftSaturday
        {
            get { return false; }
        }

        public bool IsShiftSunday
        {
            get { return false; }
        }

        public decimal Power { get; }

        public decimal Flow { get; }
    }

    public class Shift3 : IAuditSystemShift
    {
        public static TimeSpan ShiftStart { get; } = new TimeSpan(23, 0, 0);
        /// <summary>
        /// The end is earlier than the start because the shift crosses midnight, running from
        /// 23:00:00 to 06:59:59. A check of start &lt;= t &lt;= end never holds, so code comparing
        /// a time of day against this range must treat it as wrapping.
        /// </summary>
        public static TimeSpan ShiftEnd { get; } = new TimeSpan(6, 59, 59);

        public Shift3()
        { }

        public Shift3(decimal power, decimal flow)
        {
            Power = power;
            Flow = flow;
        }

        public string ShiftName
        {
            get { return "Shift 3, M-F 11 PM - 7 AM"; }
        }

        public bool IsShift1
        {
            get { return false; }
        }

        public bool IsShift2
        {
            get { return false; }
        }

        public bool IsShift3
        {
            get { return true; }
        }

        public bool IsShiftSaturday
        {
            get { return false; }
        }

        public bool IsShiftSunday
        {
            get { return false; }
        }

        public decimal Power { get; }

        public decimal Flow { get; }
    }

    public class ShiftSaturday : IAuditSystemShift
    {
        /// <summary>
        /// These TimeSpans include a day count: 4 days 23:00:00 to 5 days 22:59:59, a 24-hour span
        /// that matches the 11 PM to 11 PM in the name. Reading only TimeSpan.Hours would give 23
        /// and 22 and lose the day.
        /// </summary>
        public static TimeSpan ShiftStart { get; } = new TimeSpan(4, 23, 0, 0);
        public static TimeSpan ShiftEnd { get; } = new TimeSpan(5, 22, 59, 59);

        public ShiftSaturday()
        { }

        public ShiftSaturday(decimal power, decimal flow)
        {
            Power = power;
            Flow = flow;
        }

        public string ShiftName
        {
            get { return "Saturday, 11 PM - 11 PM"; }
        }

        public bool IsShift1
        {
            get { return false; }
        }

        public bool IsShift2
        {
            get { return false; }
        }

        public bool IsShift3
        {
            get { return false; }
        }

        public bool IsShiftSaturday
        {
            get { return true; }
        }

        public bool IsShiftSunday
        {
            get { return false; }
        }

        public decimal Power { get; }

        public decimal Flow { get; }
    }

    public class ShiftSunday : IAuditSystemShift
    {
        /// <summary>
        /// One day after Saturday: 5 days 23:00:00 to 6 days 22:59:59, so it starts the second
        /// after Saturday ends.
        /// </summary>
        public static TimeSpan ShiftStart { get; } = new TimeSpan(5, 23, 0, 0);
        public static TimeSpan ShiftEnd { get; } = new TimeSpan(6, 22, 59, 59);

        public ShiftSunday()
        { }

        public ShiftSunday(decimal power, decimal flow)
        {
            Power = power;
            Flow = flow;
        }

        public string ShiftName
        {
            get { return "Sunday, 11 PM - 11 PM"; }
        }

        public bool IsShift1
        {
            get { return false; }
        }

        public bool IsShift2
        {
            get { return false; }
        }

        public bool IsShift3
        {
            get { return false; }
        }

        public bool IsShiftSaturday
        {
            get { return false; }
        }

        public bool IsShiftSunday
        {
            get { return true; }
        }

        public decimal Power { get; }

        public decimal Flow { get; }
    }
}
