using System;

namespace Belranor.AirSuite.Core.Projects
{
    /// <summary>
    /// Review status of a project shared with another user, as the web API sends and takes it.
    /// </summary>
    public class ProjectUserStatusResponse
    {
        public Guid ProjectId { get; set; }
        public Guid CopiedProjectId { get; set; }
        public string ProjectName { get; set; }
        public string SharedWithUserName { get; set; }
        public string StatusName { get; set; }
        public DateTime StatusDate { get; set; }
    }
}
