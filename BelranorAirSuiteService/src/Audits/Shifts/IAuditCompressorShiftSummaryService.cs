/*
 * Declares an accumulator fed one sample at a time. Initialize supplies the compressor, utility
 * and effective annual hours per sample. Each timed sample then adds flow and power, or is
 * recorded as off. CalculateShiftSummaries returns the resulting list.
 */
using System;
using System.Collections.Generic;
using Belranor.AirSuite.Service.Audits.Compressors;
using Belranor.AirSuite.Core.AuditModels;

namespace Belranor.AirSuite.Service.Audits.Shifts
{
    public interface IAuditCompressorShiftSummaryService
    {
        void Initialize(NonCentrifugalCompressor compressor, AuditUtility utility, decimal effectiveAnnualHoursPerSample);
        void UpdateCumulativeValues(DateTime sampleTime, decimal acfm, decimal power);
        void UpdateCumulativeValuesWithOffPoint(DateTime sampleTime);
        IList<AuditDataCompressorShiftSummary> CalculateShiftSummaries();
    }
}
