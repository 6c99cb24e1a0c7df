using System;

namespace Belranor.AirSuite.Core.Projects
{
    /// <summary>
    /// Name, owner and last change of a project, one row per project.
    /// </summary>
    public class ProjectHeader
    {
        public Guid ProjectId { get; set; }
        public string ProjectName { get; set; }
        public string ProjectOwnerName { get; set; }
        public DateTime DateModified { get; set; }
    }
}
