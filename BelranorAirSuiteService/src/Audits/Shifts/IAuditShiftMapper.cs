/*
 * Declares a lookup of the system shift that a given sample time maps to.
 */
using Belranor.AirSuite.Core.Simulators.SystemComparisons.Output;
using System;

namespace Belranor.AirSuite.Service.Audits.Shifts
{
    public interface IAuditShiftMapper
    {
        IAuditSystemShift GetSystemShiftPoint(DateTime sampleTime);
    }
}
