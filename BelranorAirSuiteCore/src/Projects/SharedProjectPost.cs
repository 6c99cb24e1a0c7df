using System;

namespace Belranor.AirSuite.Core.Projects
{
    /// <summary>
    /// Request to share a project with the user of an email address, with a message for them.
    /// </summary>
    public class SharedProjectPost
    {
        public SharedProjectPost(Guid projectId, string shareToEmail, string customMessage)
        {
            ProjectId = projectId;
            ShareToEmail = shareToEmail;
            CustomMessage = customMessage;
        }

        public Guid ProjectId { get; set; }
        public string ShareToEmail { get; set; }
        public string CustomMessage { get; set; }
    }
}
