/*
 * Guesses the layout of CSV-like text files that lack the Belranor markers, and imports them. The
 * data start is the first line whose fields all look like dates, numbers or blanks, and units come
 * from the line before it. The start time is the first date found on the data line. The sample
 * rate is the gap in seconds between the first dates of two consecutive data lines. Importing
 * converts the file through the data file processor, then imports each converted file with the
 * Belranor processor.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.VisualBasic.FileIO;
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Core.Interfaces;
using Belranor.AirSuite.Service.Services.Interfaces;

namespace Belranor.AirSuite.Service.DataFiles.FileProcessors
{
    /// <summary>
    /// Handles files without the Belranor markers. After a CSV conversion, it hands each resulting
    /// file to the Belranor processor.
    /// </summary>
    public class GenericFileProcessor : IGenericFileProcessor
    {
        private readonly IDataFileProcessor _dataFileProcessor;
        private readonly IBelranorDataFileProcessor _belranorDataFileProcessor;

        public GenericFileProcessor(IDataFileProcessor dataFileProcessor, IBelranorDataFileProcessor belranorDataFileProcessor)
        {
            _dataFileProcessor = dataFileProcessor;
            _belranorDataFileProcessor = belranorDataFileProcessor;
        }

        /// <summary>
        /// Date and Time (ex: Thursday, April 04, 2019 4:21:03 PM)
        /// Integer/Decimal values (ex: 100 or 50.5)
        /// </summary>
        public int GuessDataStartLineIndex(IList<string> lines)
        {
            // The first line whose comma-split fields are all dates, numbers or blanks counts as
            // data. Quoted fields are read as one field each.
            for (var lineIndex = 0; lineIndex < lines.Count; lineIndex++)
            {
                // A line that yields no fields also passes the check below, because All is true
                // for an empty sequence.
                var columns = ReadFields(lines[lineIndex]);

                // "2019-04-04 16:21:03,100,50.5," passes, while a header such as "Time,Pressure"
                // fails because its fields are neither dates nor numbers.
                var couldBeRowWithData = columns.All(x => IsValidDateTime(x) || IsDecimal(x) || string.IsNullOrWhiteSpace(x));
                if (couldBeRowWithData)
                {
                    return lineIndex;
                }
            }

            // Unlike the Belranor processor, this method returns 0 rather than -1 when no line
            // matches, so the first line is treated as data.
            return 0;
        }

        public IList<string> GuessColumnUnits(IList<string> initialLines, int startLineIndex)
        {
            var units = new List<string>();

            // A start index of 0 leaves no header line, so the list stays empty.
            if (startLineIndex > 0)
            {
                var reader = new TextFieldParser(new StringReader(initialLines[startLineIndex - 1]))
                {
                    HasFieldsEnclosedInQuotes = true
                };
                reader.SetDelimiters(",");
                while (!reader.EndOfData)
                {
                    var list = reader.ReadFields();
                    foreach (var item in list)
                    {
                        var value = item.ToLower();
                        // Matching ignores case, so "KW" and "kw" both give "kW", and "psi" maps
                        // to "PSIG".
                        if (value == "amps ac")
                        {
                            units.Add("Amps AC");
                        }
                        else if (value == "kw")
                        {
                            units.Add("kW");
                        }
                        else if (value == "psi")
                        {
                            units.Add("PSIG");
                        }
                        else
                        {
                            units.Add("Unknown");
                        }
                    }
                }
                reader.Close();
            }

            return units;
        }

        public async Task<IList<IDataFile>> ProcessAsync(string projectPath, Guid projectId, FileInfo file, IList<AuditDataFile> existingDataFiles, int dataStartLineIndex, IList<string> columnUnits)
        {
            // The CSV is first converted. Each converted file is then read with the Belranor
            // processor using its own start line.
            var loaded = await _dataFileProcessor.ProcessCsvFile(projectId, file, projectPath, existingDataFiles, dataStartLineIndex, columnUnits);

            var dataFiles = new List<IDataFile>();
            foreach (var dataFile in loaded)
            {
                // Converted files are expected in the project folder under the names the
                // conversion reports.
                var fullFileName = Path.Combine(projectPath, dataFile.FileName);

                var processed = await _belranorDataFileProcessor.ProcessAsync(projectPath, projectId, new FileInfo(fullFileName), existingDataFiles, dataFile.StartLineIndex, columnUnits);
                dataFiles.AddRange(processed);
            }

            return dataFiles;
        }

        public DateTime GuessStartTime(FileInfo file, IList<string> initialLines, int dataStartLineIndex)
        {
            // Only the data start line is searched, and dataStartLineIndex must be a valid index
            // into initialLines.
            var columns = ReadFields(initialLines[dataStartLineIndex]);

            for (var i = 0; i < columns.Length; i++)
            {
                var col = columns[i];
                // Adjacent fields are tried as a pair first. So "2019-04-04","16:21:03" gives
                // 2019-04-04 16:21:03, not midnight from the date field alone.
                if (i + 1 < columns.Length)
                {
                    var col2 = columns[i + 1];
                    var dateTime = col + " " + col2;
                    if (IsValidDateTime(dateTime))
                    {
                        return DateTime.Parse(dateTime);
                    }
                }

                if (IsValidDateTime(col))
                {
                    return DateTime.Parse(col);
                }
            }

            // MinValue signals that no date was found.
            return DateTime.MinValue;
        }

        public int GuessSampleRate(FileInfo file, IList<string> initialLines, int dataStartLineIndex)
        {
            // Without a line after the data start there is nothing to compare, so -1 is returned.
            if (dataStartLineIndex + 1 >= initialLines.Count)
            {
                return -1;
            }

            var firstLine = initialLines[dataStartLineIndex];
            var secondLine = initialLines[dataStartLineIndex + 1];

            var first = FindFirstDateTime(firstLine);
            var second = FindFirstDateTime(secondLine);

            // -1 is also returned when either line has no recognisable date.
            if (first == DateTime.MinValue || second == DateTime.MinValue)
            {
                return -1;
            }

            // For example, 16:21:03 followed by 16:21:18 gives 15, and a gap of 14.6 seconds
            // rounds to 15.
            return (int)Math.Round(second.Subtract(first).TotalSeconds, 0);
        }

        /// <summary>
        /// Dates parsed in the current culture that fall before the year 2000 count as not dates.
        /// </summary>
        private bool IsValidDateTime(string value)
        {
            if (!DateTime.TryParse(value, out var result))
            {
                return false;
            }

            return result.Year >= 2000;
        }

        /// <summary>
        /// The line's comma-separated fields, a quoted field read as one field.
        /// </summary>
        internal static string[] ReadFields(string line)
        {
            var parser = new TextFieldParser(new StringReader(line)) { HasFieldsEnclosedInQuotes = true };
            parser.SetDelimiters(",");
            try
            {
                // ReadFields yields null when the line holds no data, and that null becomes an
                // empty array.
                return parser.ReadFields() ?? new string[0];
            }
            catch (MalformedLineException)
            {
                // On malformed quoting the line falls back to a plain comma split, so any quote
                // characters stay in the fields.
                return line.Split(',');
            }
            finally
            {
                // The parser is closed on every path, including the fallback.
                parser.Close();
            }
        }

        /// <summary>
        /// Repeats GuessStartTime's pair-then-single search for any line. MinValue means no date
        /// was found.
        /// </summary>
        private DateTime FindFirstDateTime(string line)
        {
            var columns = ReadFields(line);

            for (var i = 0; i < columns.Length; i++)
            {
                var col = columns[i];
                if (i + 1 < columns.Length)
                {
                    var col2 = columns[i + 1];
                    var dateTime = col + " " + col2;
                    if (IsValidDateTime(dateTime))
                    {
                        return DateTime.Parse(dateTime);
                    }
                }

                if (IsValidDateTime(col))
                {
                    return DateTime.Parse(col);
                }
            }

            return DateTime.MinValue;
        }

        private bool IsDecimal(string value)
        {
            // Parsing uses the current culture, so the decimal separator depends on the machine's
            // settings.
            return decimal.TryParse(value, out _);
        }
    }
}
