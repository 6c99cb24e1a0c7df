/*
 * Represents a data file that failed to load as an IDataFile whose data members return empty,
 * zero, minimum or -1 values. It keeps the failure reason and error line so it can build a
 * user-facing message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Core.Interfaces;

namespace Belranor.AirSuite.Service.DataFiles
{
    public class InvalidDataFile : IDataFile
    {
        public InvalidDataFile(string fileName, string invalidReason, int errorLine)
        {
            FileName = fileName;
            Channels = Enumerable.Empty<DataFileChannelHeader>().ToList();
            InvalidReason = invalidReason;
            ErrorLine = errorLine;
        }

        public Guid Id => Guid.Empty;

        public string FileName { get; set; }

        public DateTime LogStart => DateTime.MinValue;

        public DateTime LogEnd => DateTime.MinValue;

        public string DaysHours => string.Empty;

        public int SampleRate => 0;

        public int TotalSamples => 0;

        public IList<DataFileChannelHeader> Channels { get; }

        public int StartLineIndex => -1;

        /// <summary>
        /// Returns a new empty list on every access.
        /// </summary>
        public IList<string> ColumnUnits => new List<string>();

        public string InvalidReason { get; }

        public int ErrorLine { get; }

        public string ErrorMessage => GetErrorMessage();

        private string GetErrorMessage()
        {
            if (InvalidReason == "Unable to open file" && ErrorLine == 0)
            {
                return "Unable to access data file. Please close the file and try again.";
            }

            return ErrorLine == 0 ? "Unable to read data file. Please contact Belranor for support." : $"Unable to read data file. Error in Line {ErrorLine}. Please contact Belranor for support.";
        }

        public TimeSpan LogDuration => TimeSpan.Zero;
    }
}
