/*
 * Declares a centrifugal compressor type that is constructed from an audit compressor.
 */
using Belranor.AirSuite.Core.AuditModels;

namespace Belranor.AirSuite.Service.Audits.Compressors
{
    public class CentrifugalCompressor
    {
        public CentrifugalCompressor(AuditCompressor auditCompressor)
        {
        }
    }
}
