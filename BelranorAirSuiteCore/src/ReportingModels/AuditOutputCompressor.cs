/*
 * Stores a compressor's point data for a project as one string, with one record per pair of
 * project and compressor.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Belranor.AirSuite.Core.ReportingModels
{
    public class AuditOutputCompressor
    {
        public AuditOutputCompressor()
        {
            
        }

        public AuditOutputCompressor(Guid projectId, Guid compressorId, string compressorPoints)
        {
            this.ProjectId = projectId;
            this.CompressorId = compressorId;
            this.CompressorPoints = compressorPoints;
        }

        /// <summary>
        /// Key together with Column Order makes ProjectId and CompressorId a composite key, with
        /// ProjectId first.
        /// </summary>
        [Key, Column(Order = 1)]
        public Guid ProjectId { get; set; }
        [Key, Column(Order = 2)]
        public Guid CompressorId { get; set; }
        public string CompressorPoints { get; set; }
    }
}
