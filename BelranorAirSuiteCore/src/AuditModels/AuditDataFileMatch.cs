using System;

namespace Belranor.AirSuite.Core.AuditModels
{
    /// <summary>
    /// A row returned by SaveAuditDataFiles: the stored Id of the data file with this name.
    /// </summary>
    public class AuditDataFileMatch
    {
        public Guid Id { get; set; }
        public string FileName { get; set; }
    }
}
