using System;

namespace Belranor.AirSuite.Core.Projects
{
    /// <summary>
    /// A project of this user that is shared with another user, with that user's name and the
    /// project's current status for them.
    /// </summary>
    public class SharedProject
    {
        public Guid ProjectId { get; set; }
        public string ProjectName { get; set; }
        public string SharedWithUserName { get; set; }
        public string StatusName { get; set; }
        public DateTime StatusDate { get; set; }
        public Guid? CopiedProjectId { get; set; }
    }
}
