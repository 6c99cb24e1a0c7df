/*
 * Classifies a sample timestamp into one of five shift markers. On weekdays it tests the first two
 * shifts against the time of day alone. The Saturday and Sunday shifts are tested against a
 * week-relative span whose day part comes from DayNumber, with Monday as 0. Checks run in order,
 * so the first match wins, and any time not matched falls to Shift3.
 */
using System;
using System.ComponentModel;
using Belranor.AirSuite.Core.Simulators.SystemComparisons.Output;

namespace Belranor.AirSuite.Service.Audits.Shifts
{
    public class AuditShiftMapper : IAuditShiftMapper
    {
        public IAuditSystemShift GetSystemShiftPoint(DateTime sampleTime)
        {
            var dbTime = sampleTime.TimeOfDay;
            var day = sampleTime.DayOfWeek;
            var dayNumber = DayNumber(day);
            // Packs weekday and time of day into one span, for example Saturday 08:30:15 becomes 5
            // days 08:30:15; milliseconds are dropped.
            var modifiedTime = new TimeSpan(dayNumber, dbTime.Hours, dbTime.Minutes, dbTime.Seconds);

            // Both bounds are inclusive, and the weekday test keeps weekend times out of the first
            // two shifts.
            if (dbTime >= Shift1.ShiftStart && dbTime <= Shift1.ShiftEnd && IsWeekday(day))
            {
                return new Shift1();
            }
            if (dbTime >= Shift2.ShiftStart && dbTime <= Shift2.ShiftEnd && IsWeekday(day))
            {
                return new Shift2();
            }
            // No weekday test here; only the day-aware bounds decide whether a time falls in these
            // ranges.
            if (modifiedTime >= ShiftSaturday.ShiftStart && modifiedTime <= ShiftSaturday.ShiftEnd)
            {
                return new ShiftSaturday();
            }
            if (modifiedTime >= ShiftSunday.ShiftStart && modifiedTime <= ShiftSunday.ShiftEnd)
            {
                return new ShiftSunday();
            }

            return new Shift3();
        }

        private bool IsWeekday(DayOfWeek day)
        {
            return day != DayOfWeek.Sunday && day != DayOfWeek.Saturday;
        }

        private int DayNumber(DayOfWeek day)
        {
            switch (day)
            {
                case DayOfWeek.Monday:
                    return 0;
                case DayOfWeek.Tuesday:
                    return 1;
                case DayOfWeek.Wednesday:
                    return 2;
                case DayOfWeek.Thursday:
                    return 3;
                case DayOfWeek.Friday:
                    return 4;
                case DayOfWeek.Saturday:
                    return 5;
                case DayOfWeek.Sunday:
                    return 6;
            }

            // Reached only for a DayOfWeek value outside the seven defined members.
            throw new InvalidEnumArgumentException();
        }
    }
}
