/*
 * Captures an audit compressor's identity, rated package power, full-load capacity and pressure,
 * and stage count as read-only values fixed at construction. StandbyOutputChannelFactory passes
 * these values unchanged into a standby output channel. No specs are validated here, and nothing
 * is derived from them.
 */
using System;
using Belranor.AirSuite.Core.AuditModels;

namespace Belranor.AirSuite.Service.Audits.Compressors
{
    public class StandByCompressor
    {
        public StandByCompressor(AuditCompressor auditCompressor)
        {
            Id = auditCompressor.Id;
            Name = auditCompressor.Name;
            Index = auditCompressor.Index;
            RatedPackagePower = auditCompressor.CompressorSpecs.RatedPackage;
            RatedFullLoadCapacity = auditCompressor.CompressorSpecs.RatedFullLoadCapacity;
            RatedFullLoadPressure = auditCompressor.CompressorSpecs.RatedFullLoadPressure;
            Stages = auditCompressor.Stages;
        }

        public Guid Id { get; }

        public string Name { get; }

        public int Index { get; }

        public decimal RatedPackagePower { get; }

        public decimal RatedFullLoadCapacity { get; }

        public decimal RatedFullLoadPressure { get; }

        public int Stages { get; }
    }
}
