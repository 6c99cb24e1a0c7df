using System;

namespace Belranor.AirSuite.Core.Projects
{
    /// <summary>
    /// A project another user shared with this one: who shared it and when.
    /// </summary>
    public class SharedProjectResponse
    {
        public Guid ProjectId { get; set; }
        public string ProjectName { get; set; }
        public string SharedBy { get; set; }
        public DateTime SharedDate { get; set; }
    }
}
