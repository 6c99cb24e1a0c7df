using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using Belranor.AirSuite.Core.Interfaces;

namespace Belranor.AirSuite.Core.AuditModels
{
    /// <summary>
    /// A logger data file imported into an audit, keyed by its Id and its audit. The channel
    /// values themselves are stored apart, one file per channel.
    /// </summary>
    public class AuditDataFile : BaseEntity, IDataFile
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
        /// <summary>
        /// The import's view of the file (IDataFile); not stored.
        /// </summary>
        public TimeSpan LogDuration => LogEnd.Subtract(LogStart);
        public string DaysHours => LogDuration.ToString(@"d\.hh\:mm");
        [NotMapped]
        public int StartLineIndex { get; set; }
        [NotMapped]
        public IList<string> ColumnUnits { get; set; }

        #endregion
    }
}
