using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Belranor.AirSuite.Core.AppDataFiles;
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Core.Interfaces;
using Belranor.AirSuite.Service.AppDataFiles;
using Belranor.AirSuite.Service.Services.Interfaces;
using Belranor.AirSuite.Service.DataFiles.FileProcessors;

namespace Belranor.AirSuite.Service.DataFiles
{
    /// <summary>
    /// Turns a .dat logger file into the audit's data file: its header line gives the start, the
    /// sample rate and one channel per unit code, and the values of each channel are stored as a
    /// JSON file of the project (AuditChannelDataFile). A generic CSV file is first written out
    /// as a .dat file.
    /// </summary>
    public class DataFileProcessor : IDataFileProcessor
    {
        /// <summary>
        /// The code of an unused channel; such a channel keeps its header but has no values.
        /// </summary>
        private const string UnusedUnitKey = "0";

        private readonly IAppDataFileService<IList<ChannelValue>> _appDataFileService;
        private readonly IInputUnitsProvider _inputUnitsProvider;

        public DataFileProcessor(IAppDataFileService<IList<ChannelValue>> appDataFileService, IInputUnitsProvider inputUnitsProvider)
        {
            _appDataFileService = appDataFileService;
            _inputUnitsProvider = inputUnitsProvider;
        }

        /// <summary>
        /// A data start of -1 means the lines after the header line. The units come from the
        /// header's codes, so the guessed column units are only kept on the result. A file of the
        /// same name among the existing ones is updated and keeps its Id and channel ids, so its
        /// stored values are replaced.
        /// </summary>
        public Task<IDataFile> ProcessDatFileAsync(Guid projectId, string fullFileName, IList<AuditDataFile> existingDataFiles, int dataStartLineIndex, IList<string> columnUnits)
        {
            return Task.Run(() => ProcessDatFile(projectId, fullFileName, existingDataFiles, dataStartLineIndex, columnUnits));
        }

        private IDataFile ProcessDatFile(Guid projectId, string fullFileName, IList<AuditDataFile> existingDataFiles, int dataStartLineIndex, IList<string> columnUnits)
        {
            var fileName = Path.GetFileName(fullFileName);
            var lines = File.ReadAllLines(fullFileName);
            var header = new DatFileHeader(fileName, lines.First());
            header.ProcessHeader();

            // An unknown unit code leaves the header without channels.
            if (!header.IsValid() || !header.Channels.Any())
            {
                return new InvalidDataFile(fileName, "Invalid header", 1);
            }

            var startLineIndex = dataStartLineIndex < 0 ? 1 : dataStartLineIndex;
            var rows = lines.Skip(startLineIndex).Select(x => x.Split(',')).ToList();

            // Every value is read before anything is stored, so a bad line stores nothing.
            var values = new Dictionary<int, IList<ChannelValue>>();
            foreach (var channel in header.Channels.Where(x => x.UnitKey != UnusedUnitKey))
            {
                values[channel.ChannelNumber] = new List<ChannelValue>();
                for (var rowIndex = 0; rowIndex < rows.Count; rowIndex++)
                {
                    if (!decimal.TryParse(rows[rowIndex].ElementAtOrDefault(channel.ChannelNumber), NumberStyles.Float, CultureInfo.InvariantCulture, out var value))
                    {
                        return new InvalidDataFile(fileName, "Invalid value", startLineIndex + rowIndex + 1);
                    }

                    values[channel.ChannelNumber].Add(new ChannelValue { SampleValue = value });
                }
            }

            var dataFile = existingDataFiles.FirstOrDefault(x => x.FileName == fileName) ?? new AuditDataFile { FileName = fileName, Channels = new List<DataFileChannelHeader>() };
            dataFile.Channels = header.Channels.Select(x => dataFile.Channels.FirstOrDefault(c => c.ChannelNumber == x.ChannelNumber) ?? x).ToList();
            foreach (var channel in dataFile.Channels.Where(x => x.DataFileChannelId == Guid.Empty))
            {
                channel.DataFileChannelId = Guid.NewGuid();
            }

            // Unused channels get an empty file too: a project copy moves the file of every channel.
            foreach (var channel in dataFile.Channels)
            {
                _appDataFileService.WriteData(new AuditChannelDataFile(projectId, channel.DataFileChannelId,
                    values.TryGetValue(channel.ChannelNumber, out var channelValues) ? channelValues : new List<ChannelValue>()));
            }

            dataFile.AirAuditId = projectId;
            dataFile.LogStart = header.LogStart;
            dataFile.SampleRate = header.SampleInterval;
            dataFile.TotalSamples = rows.Count;
            dataFile.LogEnd = dataFile.LogStart.AddSeconds(dataFile.TotalSamples * dataFile.SampleRate);
            dataFile.DateSampleRatePartialHeader = header.DateSampleRatePartialHeader;
            dataFile.StartLineIndex = startLineIndex;
            dataFile.ColumnUnits = columnUnits;

            return dataFile;
        }

        /// <summary>
        /// Writes the rows from the data start as a .dat file of the same name in the project
        /// folder. The numeric columns of the first row are the channels, coded by their units;
        /// the other columns (date, time) give the start, and the first two rows the sample rate.
        /// </summary>
        public Task<IList<IDataFile>> ProcessCsvFile(Guid projectId, FileInfo csvFile, string projectPath, IList<AuditDataFile> existingDataFiles, int dataStartLineIndex, IList<string> columnUnits)
        {
            return Task.Run(() => ProcessCsv(csvFile, projectPath, dataStartLineIndex, columnUnits));
        }

        private IList<IDataFile> ProcessCsv(FileInfo csvFile, string projectPath, int dataStartLineIndex, IList<string> columnUnits)
        {
            var rows = File.ReadAllLines(csvFile.FullName).Skip(dataStartLineIndex).Select(GenericFileProcessor.ReadFields).ToList();
            var valueColumns = Enumerable.Range(0, rows[0].Length).Where(i => decimal.TryParse(rows[0][i], out _)).ToList();

            var logStart = GetTime(rows[0], valueColumns);
            var sampleRate = (int)Math.Round(GetTime(rows[1], valueColumns).Subtract(logStart).TotalSeconds, 0);
            var unitCodes = valueColumns.Select(i => GetUnitCode(columnUnits.ElementAtOrDefault(i)));
            var header = new DatFileHeader(csvFile.Name, logStart, sampleRate, new List<IAuditChannelSelection>()).GetPartialHeaderText() + string.Join(",", unitCodes);

            var datFileName = Path.ChangeExtension(csvFile.Name, ".dat");
            var datLines = rows.Select(row => "15," + string.Join(",", valueColumns.Select(i => row[i])));
            File.WriteAllLines(Path.Combine(projectPath, datFileName), new[] { header }.Concat(datLines));

            return new List<IDataFile> { new CsvDataFile { FileName = datFileName, StartLineIndex = 1 } };
        }

        /// <summary>
        /// The row's non-numeric columns joined, e.g. "4/4/2019" and "4:21:03 PM".
        /// </summary>
        private static DateTime GetTime(string[] row, IList<int> valueColumns)
        {
            return DateTime.Parse(string.Join(" ", row.Where((x, i) => !valueColumns.Contains(i))));
        }

        /// <summary>
        /// Unit names are matched ignoring case, since the guesses and the unit list spell some
        /// differently ("PSIG" and "psig"); an unmatched name gets the code of "Unknown".
        /// </summary>
        private string GetUnitCode(string unitName)
        {
            var name = _inputUnitsProvider.GetUnitNames().FirstOrDefault(x => string.Equals(x, unitName, StringComparison.OrdinalIgnoreCase));

            return _inputUnitsProvider.GetUnitCode(name ?? "Unknown");
        }

        /// <summary>
        /// An unmodified Belranor file is processed as it is. Otherwise the chosen channels of
        /// the source, from the starting line, are written as a new .dat file beside it with the
        /// given start and interval, and that file is processed, keeping the chosen names.
        /// </summary>
        public async Task<IDataFile> ProcessFileAsync(Guid projectId, string sourceFullFileName, string outputFileName, List<IAuditChannelSelection> subChannels, int startingLineNumber, DateTime logStart, int sampleInterval, bool isUnmodifiedBelranorFile)
        {
            if (isUnmodifiedBelranorFile)
            {
                return await ProcessDatFileAsync(projectId, sourceFullFileName, new List<AuditDataFile>(), startingLineNumber, new List<string>());
            }

            var header = new DatFileHeader(outputFileName, logStart, sampleInterval, subChannels);
            var outputFullFileName = Path.Combine(Path.GetDirectoryName(sourceFullFileName), outputFileName);
            var rows = File.ReadAllLines(sourceFullFileName).Skip(startingLineNumber).Select(x => x.Split(','))
                .Select(row => "15," + string.Join(",", subChannels.Select(x => row[x.SourceChannelIndex])));
            File.WriteAllLines(outputFullFileName, new[] { header.GetHeaderText() }.Concat(rows));

            var dataFile = await ProcessDatFileAsync(projectId, outputFullFileName, new List<AuditDataFile>(), 1, new List<string>());
            foreach (var channel in dataFile.Channels)
            {
                channel.ChannelName = header.Channels.FirstOrDefault(x => x.ChannelNumber == channel.ChannelNumber)?.ChannelName;
            }

            return dataFile;
        }

        /// <summary>
        /// A data file whose channel values are not on this computer (the project came from
        /// another) is processed again from its file in the project folder, when that is there.
        /// </summary>
        public async Task RestoreFilesAsync(string projectPath, Guid projectId, IList<AuditDataFile> dataFiles)
        {
            foreach (var dataFile in dataFiles)
            {
                var fullFileName = Path.Combine(projectPath, dataFile.FileName);
                var isStored = dataFile.Channels.Where(x => x.UnitKey != UnusedUnitKey)
                    .All(x => _appDataFileService.IsExistingFile(new AuditChannelDataFile(projectId, x.DataFileChannelId)));

                if (isStored || !File.Exists(fullFileName)) continue;

                await ProcessDatFileAsync(projectId, fullFileName, dataFiles, -1, new List<string>());
            }
        }

        /// <summary>
        /// Nothing is held open between calls.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
