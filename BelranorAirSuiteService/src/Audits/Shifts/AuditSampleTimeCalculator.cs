/*
 * Timestamps a sample as log start plus sampleNumber × sampleRate seconds, so sample 10 at rate 60
 * lands 600 seconds later.
 */
using System;

namespace Belranor.AirSuite.Service.Audits.Shifts
{
    public class AuditSampleTimeCalculator : IAuditSampleTimeCalculator
    {
        public DateTime GetSampleTime(DateTime logStart, int sampleRate, int sampleNumber)
        {
            return logStart.AddSeconds(sampleNumber * sampleRate);
        }
    }
}
