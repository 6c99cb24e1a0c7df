/*
 * Presents one compressor's audit results as an output channel. The constructor copies the
 * compressor's identity, rating and stage values and stores the run totals and per-sample points
 * it is given. The two index accessors let a caller read a sample position past the end of
 * DataPoints and get zero instead of an exception.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Belranor.AirSuite.Core.ReportingModels;
using Belranor.AirSuite.Service.Audits.Compressors;
using Belranor.AirSuite.Service.Audits.Shifts;

namespace Belranor.AirSuite.Service.Audits
{
    public class AuditOutputFlowChannel : IAuditOutputChannel
    {
        /// <summary>
        /// Rating and identity values are copied once here, so later changes to the compressor
        /// object do not reach this channel. DataPoints and ShiftSummaries hold references to the
        /// caller's collections.
        /// </summary>
        public AuditOutputFlowChannel(NonCentrifugalCompressor compressor, List<AuditOutputCompressorPoint> dataPoints,
            int runningPointsCount, decimal cumulativeRunningPower, decimal cumulativeRunningPressure,
            decimal cumulativeRunningFlow, IList<AuditDataCompressorShiftSummary> shiftSummaries)
        {
            Id = compressor.Id;
            Name = compressor.Name;
            CompressorIndex = compressor.Index;
            RatedPackagePower =
                compressor.RatedPackagePower;
            RatedFullLoadCapacity = compressor.RatedFullLoadCapacity;
            RatedFullLoadPressure =
                compressor.RatedFullLoadPressure;
            DataPoints = dataPoints;
            RunningPointsCount = runningPointsCount;
            CumulativeRunningPower =
                cumulativeRunningPower;
            CumulativeRunningPressure =
                cumulativeRunningPressure;
            CumulativeRunningFlow =
                cumulativeRunningFlow;
            Stages = compressor.Stages;
            ShiftSummaries = shiftSummaries;
        }

        public System.Guid Id { get; }
        public string Name { get; }
        public int CompressorIndex { get; }
        public decimal RatedPackagePower { get; }
        public decimal RatedFullLoadCapacity { get; }
        public decimal RatedFullLoadPressure { get; }
        public int RunningPointsCount { get; }
        public decimal CumulativeRunningPower { get; }
        public decimal CumulativeRunningPressure { get; }
        public decimal CumulativeRunningFlow { get; }
        public int Stages { get; }
        public string ChannelUnits => "8";
        public List<AuditOutputCompressorPoint> DataPoints { get; set; }
        public IEnumerable<AuditDataCompressorShiftSummary> ShiftSummaries { get; set; }

        /// <summary>
        /// An index at or past the end yields a new point that carries the requested index, zero
        /// values and false, so a read beyond this channel's length comes back as zero.
        /// </summary>
        public AuditOutputCompressorPoint GetPointOrDefault(int index)
        {
            if (index >= DataPoints.Count)
            {
                return new AuditOutputCompressorPoint(index, decimal.Zero, decimal.Zero, false, decimal.Zero);
            }

            return DataPoints[index];
        }

        /// <summary>
        /// Flow is rounded to two places and formatted with the invariant culture, so 123.456
        /// becomes "123.46" with a dot on any machine; past the end the result is "0".
        /// </summary>
        public string GetValueOrDefault(int index)
        {
            if (index < DataPoints.Count)
            {
                return System.Math.Round(DataPoints[index].Scfm, 2).ToString(CultureInfo.InvariantCulture);
            }

            return "0";
        }
    }
}
