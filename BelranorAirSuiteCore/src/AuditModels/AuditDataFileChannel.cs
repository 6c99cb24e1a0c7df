using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using Belranor.AirSuite.Core.AppDataFiles;

namespace Belranor.AirSuite.Core.AuditModels
{
    /// <summary>
    /// The values of one logger channel. ChannelData holds them as DataContract XML of
    /// IList&lt;ChannelValue&gt;; the other members carry a channel in segments during sync and
    /// are not stored.
    /// </summary>
    public class AuditDataFileChannel : BaseEntity
    {
        public byte[] ChannelData { get; set; }
        [NotMapped]
        public IList<ChannelValue> ChannelValues { get; set; }
        [NotMapped]
        public int SegmentNumber { get; set; }
        [NotMapped]
        public int MaximumSegment { get; set; }
    }
}
