/*
 * Read-only view of one compressor's output: rated figures, per-sample points, running totals and
 * shift summaries.
 */
using System;
using System.Collections.Generic;
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Core.ReportingModels;
using Belranor.AirSuite.Service.Audits.Shifts;
using Belranor.AirSuite.Service.Units;

namespace Belranor.AirSuite.Service.Audits
{
    public interface IAuditOutputChannel
    {
        Guid Id { get; }

        string Name { get; }

        int CompressorIndex { get; }

        decimal RatedPackagePower { get; }

        decimal RatedFullLoadCapacity { get; }

        decimal RatedFullLoadPressure { get; }

        int Stages { get; }

        /// <summary>
        /// Number of running samples; as NonCentrifugalOutputChannelFactory fills them, the three
        /// cumulative values below are sums over these samples alone.
        /// </summary>
        int RunningPointsCount { get; }

        decimal CumulativeRunningPower { get; }

        decimal CumulativeRunningPressure { get; }

        decimal CumulativeRunningFlow { get; }

        string ChannelUnits { get; }

        List<AuditOutputCompressorPoint> DataPoints { get; set; }

        AuditOutputCompressorPoint GetPointOrDefault(int index);

        IEnumerable<AuditDataCompressorShiftSummary> ShiftSummaries { get; }

        string GetValueOrDefault(int index);
    }
}
