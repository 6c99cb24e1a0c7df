using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Belranor.AirSuite.Core.Projects
{
    /// <summary>
    /// The status of a project for one user it is shared with, such as locked (5); one row per
    /// project and user.
    /// </summary>
    public class ProjectUserStatus
    {
        [Key]
        [Column(Order = 1)]
        public Guid ProjectId { get; set; }
        [Key]
        [Column(Order = 2)]
        public Guid UserId { get; set; }
        /// <summary>
        /// The Id of a ProjectStatus row.
        /// </summary>
        public int StatusId { get; set; }
        public DateTime StatusDate { get; set; }
    }
}
