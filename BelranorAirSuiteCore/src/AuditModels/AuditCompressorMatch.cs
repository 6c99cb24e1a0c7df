using System;

namespace Belranor.AirSuite.Core.AuditModels
{
    /// <summary>
    /// A row returned by SaveAuditCompressors: the stored Id of the compressor with this Index.
    /// </summary>
    public class AuditCompressorMatch
    {
        public Guid Id { get; set; }
        public int Index { get; set; }
    }
}
