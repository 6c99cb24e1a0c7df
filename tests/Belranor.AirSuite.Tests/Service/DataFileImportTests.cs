using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Belranor.AirSuite.Core.AppDataFiles;
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Service.AppDataFiles;
using Belranor.AirSuite.Service.Blobs;
using Belranor.AirSuite.Service.DataFiles;
using Belranor.AirSuite.Service.DataFiles.FileProcessors;
using Belranor.AirSuite.Service.Services.IoServices.Interfaces;
using Xunit;

namespace Belranor.AirSuite.Tests.Service
{
    /// <summary>
    /// Logger files chosen in the dialog are imported as ServiceModule wires the services,
    /// becoming the audit's data files with channel headers and stored channel values.
    /// </summary>
    public class DataFileImportTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        private readonly ChannelStore _store = new ChannelStore();
        private readonly Uploader _uploader = new Uploader();
        private readonly DataFileProcessor _dataFileProcessor;

        public DataFileImportTests()
        {
            Directory.CreateDirectory(_folder);
            _dataFileProcessor = new DataFileProcessor(_store, new InputUnitsProvider());
        }

        public void Dispose() => Directory.Delete(_folder, true);

        [Fact]
        public async Task DatAndCsvFiles_BecomeDataFilesWithChannelsAndStoredValues()
        {
            // Day 65 of 2024 is 5 March; codes 1, 2, 6 are kW, psig, Amps AC.
            var dat = Write("logger.dat", "5,2024,65,0800,0,15,1,2,6", "15,50.5,100.2,80", "15,51,101,81", "15,52,99.5,79");
            var csv = Write("site.csv", "Date,Time,kW,psi", "2024-03-05,09:00:00,40.5,98.1", "2024-03-05,09:00:05,41,97.9", "2024-03-05,09:00:10,42,99");
            var belranorProcessor = new BelranorDataFileProcessor(_uploader, _dataFileProcessor);
            var genericProcessor = new GenericFileProcessor(_dataFileProcessor, belranorProcessor);
            var projectId = Guid.NewGuid();
            var projectPath = Path.Combine(_folder, "Project");
            var existing = new List<AuditDataFile>();

            using (var service = new DataFileService(new FileDialog(dat, csv), _dataFileProcessor, _uploader, belranorProcessor, genericProcessor))
            {
                var imported = new List<AuditDataFile>();
                foreach (ImportingDataFile importing in await service.SelectFilesAsync(projectId, projectPath, existing))
                {
                    var file = new FileInfo(Path.Combine(projectPath, importing.FileName));
                    var processor = service.GetFileProcessor(File.ReadLines(file.FullName).Take(10).ToList());
                    var processed = await processor.ProcessAsync(projectPath, projectId, file, existing, importing.StartLineIndex, importing.ColumnUnits);
                    imported.AddRange(processed.Cast<AuditDataFile>());
                }

                var logger = imported[0];
                Assert.Equal(("logger.dat", projectId, new DateTime(2024, 3, 5, 8, 0, 0), 15, 3), (logger.FileName, logger.AirAuditId, logger.LogStart, logger.SampleRate, logger.TotalSamples));
                Assert.Equal(new DateTime(2024, 3, 5, 8, 0, 45), logger.LogEnd);
                Assert.Equal(new[] { "kW", "psig", "Amps AC" }, logger.Channels.Select(x => x.Units));
                Assert.Equal(new[] { 100.2m, 101m, 99.5m }, _store.Values(logger.Channels[1]));

                // The CSV is written out as a .dat file; its "psi" header is guessed as "PSIG".
                var site = imported[1];
                Assert.Equal(("site.dat", new DateTime(2024, 3, 5, 9, 0, 0), 5, 3), (site.FileName, site.LogStart, site.SampleRate, site.TotalSamples));
                Assert.Equal(new[] { "kW", "psig" }, site.Channels.Select(x => x.Units));
                Assert.Equal(new[] { 40.5m, 41m, 42m }, _store.Values(site.Channels[0]));
                Assert.Equal(new[] { 98.1m, 97.9m, 99m }, _store.Values(site.Channels[1]));

                Assert.Equal(new[] { "logger.dat", "site.dat" }, _uploader.Uploaded);
            }
        }

        /// <summary>
        /// A header with an unknown unit code, or with 75 in its seconds field, makes the file
        /// invalid, and nothing is stored.
        /// </summary>
        [Theory]
        [InlineData("5,2024,65,0800,0,15,1,999")]
        [InlineData("5,2024,65,0800,75,15,1,2")]
        public async Task DatFileWithABadHeader_IsRejected(string header)
        {
            var dat = Write("bad.dat", header, "15,50.5,3", "15,51,4");

            var dataFile = await _dataFileProcessor.ProcessDatFileAsync(Guid.NewGuid(), dat.FullName, new List<AuditDataFile>(), -1, new List<string>());

            Assert.IsType<InvalidDataFile>(dataFile);
            Assert.Empty(_store.Data);
        }

        /// <summary>
        /// A CSV whose dates are quoted and hold commas is read from its first dated line, with the
        /// start and the 15 s rate of its dates, and written out as a .dat file with that header
        /// (day 94 of 2019 is 4 April; codes 1, 2 are kW, psig).
        /// </summary>
        [Fact]
        public async Task CsvWithQuotedDates_IsReadFromItsFirstDataLine()
        {
            var csv = Write("site.csv", "Date,kW,psi", "\"Thursday, April 04, 2019 4:21:03 PM\",40.5,98.1", "\"Thursday, April 04, 2019 4:21:18 PM\",41,97.9");
            var lines = File.ReadLines(csv.FullName).ToList();
            var processor = new GenericFileProcessor(_dataFileProcessor, new BelranorDataFileProcessor(_uploader, _dataFileProcessor));

            var start = processor.GuessDataStartLineIndex(lines);

            Assert.Equal((1, new DateTime(2019, 4, 4, 16, 21, 3), 15), (start, processor.GuessStartTime(csv, lines, start), processor.GuessSampleRate(csv, lines, start)));
            await processor.ProcessAsync(_folder, Guid.NewGuid(), csv, new List<AuditDataFile>(), start, processor.GuessColumnUnits(lines, start));
            Assert.Equal("5,2019,94,1621,3,15,1,2", File.ReadLines(Path.Combine(_folder, "site.dat")).First());
        }

        /// <summary>
        /// Copying a project moves the stored file of every channel of its data files, so a
        /// logger's unused channel is stored too, empty.
        /// </summary>
        [Fact]
        public async Task DatFileWithAnUnusedChannel_StoresAFileForEveryChannel()
        {
            var dat = Write("logger.dat", "5,2024,65,0800,0,15,1,0", "15,50.5,0", "15,51,0");

            var dataFile = (AuditDataFile)await _dataFileProcessor.ProcessDatFileAsync(Guid.NewGuid(), dat.FullName, new List<AuditDataFile>(), -1, new List<string>());

            Assert.Empty(_store.Values(dataFile.Channels[1]));
        }

        /// <summary>
        /// A Belranor file whose channels are all kept is imported with its own header only
        /// while the page keeps the start and sample rate read from it; an edited one makes it a
        /// changed file, written out with the page's values.
        /// </summary>
        [Fact]
        public void BelranorFile_WithAnEditedStartOrRate_IsChanged()
        {
            var dat = Write("logger.dat", "5,2024,65,0800,0,15,1,2", "15,50.5,100.2", "15,51,101");
            var lines = File.ReadLines(dat.FullName).ToList();
            var processor = new BelranorDataFileProcessor(_uploader, _dataFileProcessor);
            var start = processor.GuessDataStartLineIndex(lines);
            var importing = new ImportingDataFile(dat.Name, start, null, processor.GuessStartTime(dat, lines, start), processor.GuessSampleRate(dat, lines, start), 2, true);

            Assert.True(importing.IsOwnHeader(start, new DateTime(2024, 3, 5, 8, 0, 0), 15));
            Assert.False(importing.IsOwnHeader(start, new DateTime(2024, 3, 5, 9, 0, 0), 15));
            Assert.False(importing.IsOwnHeader(start, new DateTime(2024, 3, 5, 8, 0, 0), 30));
        }

        private FileInfo Write(string fileName, params string[] lines)
        {
            var file = new FileInfo(Path.Combine(_folder, fileName));
            File.WriteAllLines(file.FullName, lines);
            return file;
        }

        private class FileDialog : IFileDialogService
        {
            private readonly FileInfo[] _files;
            public FileDialog(params FileInfo[] files) => _files = files;
            public IEnumerable<FileInfo> ShowMultiFileDialog(string filter, string title, string projectPath) => _files;
            public FileInfo ShowSaveAsFileDialog(string filter, string title, string projectPath, string fileName) => throw new NotSupportedException();
            public FileInfo ShowSingleFileDialog(string filter, string title) => throw new NotSupportedException();
        }

        private class Uploader : IFileUploader
        {
            public List<string> Uploaded { get; } = new List<string>();

            public Task UploadFileAsync(string fullFileName, Guid projectId, string subDirectory)
            {
                Uploaded.Add(Path.GetFileName(fullFileName));
                return Task.CompletedTask;
            }
        }

        private class ChannelStore : IAppDataFileService<IList<ChannelValue>>
        {
            public Dictionary<Guid, IList<ChannelValue>> Data { get; } = new Dictionary<Guid, IList<ChannelValue>>();
            public IEnumerable<decimal> Values(DataFileChannelHeader channel) => Data[channel.DataFileChannelId].Select(x => x.SampleValue);
            public void WriteData(IAppDataFile<IList<ChannelValue>> appData) => Data[appData.EntityId] = appData.Data;
            public IList<ChannelValue> ReadData(IAppDataFile<IList<ChannelValue>> appData) => Data[appData.EntityId];
            public bool IsExistingFile(IAppDataFile<IList<ChannelValue>> appData) => Data.ContainsKey(appData.EntityId);
        }
    }
}
