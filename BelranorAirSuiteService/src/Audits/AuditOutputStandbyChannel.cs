/*
 * An audit output channel for a standby compressor. It keeps identity and rating data but reports
 * zero for every running total, an empty set of shift summaries, and "0" for its units and each
 * value, so an output file gets a column of zeros for it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Belranor.AirSuite.Core.ReportingModels;
using Belranor.AirSuite.Service.Audits.Shifts;

namespace Belranor.AirSuite.Service.Audits
{
    public class AuditOutputStandbyChannel : IAuditOutputChannel
    {
        public AuditOutputStandbyChannel(Guid id, string name, int index, decimal ratedPackagePower, decimal ratedFullLoadCapacity,
            decimal ratedFullLoadPressure, int stages)
        {
            Id = id;
            Name = name;
            CompressorIndex = index;

            RatedPackagePower = ratedPackagePower;
            RatedFullLoadCapacity = ratedFullLoadCapacity;
            RatedFullLoadPressure = ratedFullLoadPressure;
            Stages = stages;
            
            // DataPoints starts empty. Neither method below reads it.
            DataPoints = new List<AuditOutputCompressorPoint>();
        }

        public Guid Id { get; }
        public string Name { get; }
        public int CompressorIndex { get; }

        public decimal RatedPackagePower { get; }
        public decimal RatedFullLoadCapacity { get; }
        public decimal RatedFullLoadPressure { get; }
        public int Stages { get; }

        public int RunningPointsCount => 0;
        public decimal CumulativeRunningPower => decimal.Zero;
        public decimal CumulativeRunningPressure => decimal.Zero;
        public decimal CumulativeRunningFlow => decimal.Zero;
        public string ChannelUnits => "0";

        public List<AuditOutputCompressorPoint> DataPoints { get; set; }
        public IEnumerable<AuditDataCompressorShiftSummary> ShiftSummaries => Enumerable.Empty<AuditDataCompressorShiftSummary>();

        /// <summary>
        /// Each call returns a new point for the given index with zero values and false, whatever
        /// the index.
        /// </summary>
        public AuditOutputCompressorPoint GetPointOrDefault(int index)
        {
            return new AuditOutputCompressorPoint(index, decimal.Zero, decimal.Zero, false, decimal.Zero);
        }

        /// <summary>
        /// Every row gets "0" for this channel, whatever the index.
        /// </summary>
        public string GetValueOrDefault(int index)
        {
            return "0";
        }
    }
}
