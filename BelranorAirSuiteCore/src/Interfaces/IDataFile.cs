using System;
using System.Collections.Generic;
using Belranor.AirSuite.Core.AuditModels;

namespace Belranor.AirSuite.Core.Interfaces
{
    /// <summary>
    /// A logger data file as the import shows it: its timing, its channels and where its data
    /// lines start.
    /// </summary>
    public interface IDataFile
    {
        Guid Id { get; }
        string FileName { get; }
        DateTime LogStart { get; }
        DateTime LogEnd { get; }
        TimeSpan LogDuration { get; }
        string DaysHours { get; }
        int SampleRate { get; }
        int TotalSamples { get; }
        IList<DataFileChannelHeader> Channels { get; }
        int StartLineIndex { get; }
        IList<string> ColumnUnits { get; }
    }
}
