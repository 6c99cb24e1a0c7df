/*
 * Holds a loaded data file's metadata, channel headers, column units and channel details as freely
 * settable properties with no logic of its own.
 */
using System;
using System.Collections.Generic;
using Belranor.AirSuite.Core.Interfaces;
using Belranor.AirSuite.Core.AuditModels;

namespace Belranor.AirSuite.Service.DataFiles
{
    public class CsvDataFile : IDataFile
    {
        public Guid Id { get; set; }

        public string FileName { get; set; }

        public DateTime LogStart { get; set; }

        public DateTime LogEnd { get; set; }

        /// <summary>
        /// Set independently of LogStart and LogEnd; nothing here keeps it equal to LogEnd minus
        /// LogStart.
        /// </summary>
        public TimeSpan LogDuration { get; set; }


        public string DaysHours { get; set; }

        public int SampleRate { get; set; }

        public int TotalSamples { get; set; }

        public IList<DataFileChannelHeader> Channels { get; set; }

        public int StartLineIndex { get; set; }

        public IList<string> ColumnUnits { get; set; }

        public List<AuditDataFileChannel> ChannelDetails { get; set; }
    }
}
