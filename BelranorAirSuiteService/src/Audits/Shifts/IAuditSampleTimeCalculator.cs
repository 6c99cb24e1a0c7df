/*
 * Declares a mapping from log start, sample rate and sample number to that sample's timestamp.
 */
using System;

namespace Belranor.AirSuite.Service.Audits.Shifts
{
    public interface IAuditSampleTimeCalculator
    {
        DateTime GetSampleTime(DateTime logStart, int sampleRate, int sampleNumber);
    }
}
