using System;
using System.Collections.Generic;

namespace Belranor.AirSuite.Core.AuditModels
{
    /// <summary>
    /// A logger data file imported into an audit, keyed by its Id and its audit. The channel
    /// values themselves are stored apart, one file per channel.
    /// </summary>
    public class AuditDataFile : BaseEntity
    {
        #region Properties

        public Guid AirAuditId { get; set; }
        public string FileName { get; set; }
        public DateTime LogStart { get; set; }
        public DateTime LogEnd { get; set; }
        public int SampleRate { get; set; }
        public int TotalSamples { get; set; }
        /// <summary>
        /// The date, time and sample-rate fields of the file's header line, written again at the
        /// top of the output data files.
        /// </summary>
        public string DateSampleRatePartialHeader { get; set; }
        public virtual IList<DataFileChannelHeader> Channels { get; set; }

        #endregion
    }
}
