using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Core.CagiModels;

namespace Belranor.AirSuite.Service.Audits.Compressors
{
    /// <summary>
    /// The constructor ignores its argument and stores nothing.
    /// </summary>
    public class CentrifugalCompressor
    {
        public CentrifugalCompressor(AuditCompressor auditCompressor)
        {
        }
    }
}
