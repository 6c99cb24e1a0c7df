using System;
using System.Collections.Generic;
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Core.Interfaces;

namespace Belranor.AirSuite.Service.DataFiles
{
    /// <summary>
    /// A chosen file before import: its data start line, column units, start time and sample rate
    /// as guessed from its first lines. A start of MinValue or a rate of 0 or below is unknown.
    /// </summary>
    public class ImportingDataFile : IDataFile
    {
        public ImportingDataFile(string fileName, int startLineIndex, IList<string> columnUnits, DateTime logStart, int sampleRate, int totalSamples, bool isBelranorFile)
        {
            FileName = fileName;
            StartLineIndex = startLineIndex;
            ColumnUnits = columnUnits;
            LogStart = logStart;
            SampleRate = sampleRate;
            TotalSamples = totalSamples;
            IsBelranorFile = isBelranorFile;
            Channels = new List<DataFileChannelHeader>();
        }

        public Guid Id => Guid.Empty;

        public string FileName { get; }

        public DateTime LogStart { get; }

        /// <summary>
        /// Samples times the rate (seconds per sample) after the start; MinValue while either is
        /// unknown.
        /// </summary>
        public DateTime LogEnd => SampleRate > 0 && LogStart > DateTime.MinValue ? LogStart.AddSeconds(TotalSamples * SampleRate) : DateTime.MinValue;

        public TimeSpan LogDuration => LogEnd > DateTime.MinValue ? LogEnd.Subtract(LogStart) : TimeSpan.MinValue;

        public string DaysHours => LogDuration.ToString(@"d\.hh\:mm");

        public int SampleRate { get; }

        public int TotalSamples { get; }

        public IList<DataFileChannelHeader> Channels { get; }

        public int StartLineIndex { get; }

        public IList<string> ColumnUnits { get; }

        public bool IsBelranorFile { get; }

        /// <summary>
        /// True when the data start, start time and sample rate chosen on the page are the file's
        /// own; a Belranor file is then processed with its own header.
        /// </summary>
        public bool IsOwnHeader(int startLineIndex, DateTime logStart, int sampleRate)
        {
            return startLineIndex == StartLineIndex && logStart == LogStart && sampleRate == SampleRate;
        }
    }
}
