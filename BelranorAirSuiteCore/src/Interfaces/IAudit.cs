using System.Collections.Generic;
using Belranor.AirSuite.Core.AuditModels;

namespace Belranor.AirSuite.Core.Interfaces
{
    /// <summary>
    /// An audit as the audit editor reads it: a project's AirAudit, or the blank audit of a new
    /// project.
    /// </summary>
    public interface IAudit
    {
        AuditUtility Utility { get; }
        AuditSite Site { get; }
        ShiftSet ShiftSet { get; }
        IList<AuditDataFile> DataFiles { get; }
        IList<AuditCompressor> Compressors { get; }
    }
}
