/*
 * Keeps one project's system data as a byte array keyed by ProjectId. A list of sample points sits
 * beside it, but that list is not mapped to storage and lives only in memory.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Belranor.AirSuite.Core.ReportingModels
{
    public class AuditOutputSystemData
    {
        [Key]
        public System.Guid ProjectId { get; set; }
        public byte[] SystemData { get; set; }
        [NotMapped]
        public virtual IList<AuditOutputSystemDataPoint> SystemPoints { get; set; }
        [Required]
        public System.DateTime DateCreated { get; set; }
        [Required]
        public System.DateTime DateModified { get; set; }

        public AuditOutputSystemData()
        {
            // Starting with an empty list lets AddPoint append without a null check.
            SystemPoints = new List<AuditOutputSystemDataPoint>();
        }

        public void AddPoint(AuditOutputSystemDataPoint point)
        {
            SystemPoints.Add(point);
        }
    }
}
