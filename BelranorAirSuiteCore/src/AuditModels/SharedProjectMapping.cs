using System;

namespace Belranor.AirSuite.Core.AuditModels
{
    /// <summary>
    /// Links a local copy of a project shared with this user to the original project; the pair is
    /// the key.
    /// </summary>
    public class SharedProjectMapping
    {
        public Guid OriginalProjectId { get; set; }
        public Guid CopiedProjectId { get; set; }
    }
}
