/*
 * Lets the user pick data files, copies them into the project folder and builds an import preview
 * for each one. For every file it reads the first ten lines. It picks the Belranor processor when
 * those lines carry the Belranor markers and the generic processor otherwise. That processor then
 * guesses the data start line, column units, start time and sample rate. SelectFilesAsync only
 * describes what would be imported; it does not process or upload anything.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Core.Interfaces;
using Belranor.AirSuite.Service.Blobs;
using Belranor.AirSuite.Service.DataFiles.FileProcessors;
using Belranor.AirSuite.Service.Services.Interfaces;
using IFileDialogService = Belranor.AirSuite.Service.Services.IoServices.Interfaces.IFileDialogService;

namespace Belranor.AirSuite.Service.DataFiles
{
    public class DataFileService : IDataFileService
    {
        private readonly IFileDialogService _fileDialogService;
        private readonly IDataFileProcessor _dataFileProcessor;
        private readonly IFileUploader _fileUploader;
        private readonly IBelranorDataFileProcessor _belranorDataFileProcessor;
        private readonly IGenericFileProcessor _genericFileProcessor;

        public DataFileService(IFileDialogService fileDialogService,
            IDataFileProcessor dataFileProcessor, IFileUploader fileUploader,
            IBelranorDataFileProcessor belranorDataFileProcessor,
            IGenericFileProcessor genericFileProcessor)
        {
            _fileDialogService = fileDialogService;
            _dataFileProcessor = dataFileProcessor;
            _fileUploader = fileUploader;
            _belranorDataFileProcessor = belranorDataFileProcessor;
            _genericFileProcessor = genericFileProcessor;
        }

        public async Task<IEnumerable<IDataFile>> SelectFilesAsync(Guid projectId, string projectPath, IList<AuditDataFile> existingDataFiles)
        {
            var filesToProcess = _fileDialogService.ShowMultiFileDialog("Data file|*.dat;*.csv;*.txt;",
                "Select Data Files", projectPath).ToList();

            // Choosing nothing returns an empty sequence before any folder is created.
            if (!filesToProcess.Any()) return Enumerable.Empty<IDataFile>();

            // CreateDirectory does nothing when the folder already exists.
            Directory.CreateDirectory(projectPath);

            var dataFiles = new List<IDataFile>();
            foreach (var fileToProcess in filesToProcess)
            {
                var destinationFullFileName = Path.Combine(projectPath, fileToProcess.Name);
                // The case-insensitive comparison skips the copy when the file already sits in the
                // project folder, because File.Copy onto the same path throws.
                if (!string.Equals(fileToProcess.FullName, destinationFullFileName, StringComparison.CurrentCultureIgnoreCase))
                {
                    File.Copy(fileToProcess.FullName, destinationFullFileName, true);
                }
                var fileReader = GetFileReader(fileToProcess);
                // The guesses use the original path, not the copy, and only the first ten lines.
                var initialLines = fileReader.ReadLines(fileToProcess.FullName, 10);
                var fileProcessor = GetFileProcessor(initialLines);

                var dataStartLineIndex = fileProcessor.GuessDataStartLineIndex(initialLines);
                var guessedColumnUnits = fileProcessor.GuessColumnUnits(initialLines, dataStartLineIndex);
                var guessedStartTime = fileProcessor.GuessStartTime(fileToProcess, initialLines, dataStartLineIndex);
                var guessedSampleRate = fileProcessor.GuessSampleRate(fileToProcess, initialLines, dataStartLineIndex);
                // The full line count is read, and the importing file receives that count minus
                // one, so 101 lines give 100.
                var totalLines = fileReader.CountAllLines(fileToProcess.FullName);
                // The Belranor flag follows the type of the processor chosen above.
                var isBelranorFile = fileProcessor is BelranorDataFileProcessor;
                var dataFile = new DataFiles.ImportingDataFile(fileToProcess.Name, dataStartLineIndex, guessedColumnUnits,
                    guessedStartTime, guessedSampleRate, totalLines - 1, isBelranorFile);
                dataFiles.Add(dataFile);
            }

            return dataFiles;
        }

        /// <summary>
        /// The Belranor format is detected by its first line starting "5," and its second line
        /// starting "15,". First() throws on an empty list, and a one-line file throws on the
        /// second check.
        /// </summary>
        public IFileProcessor GetFileProcessor(IList<string> lines)
        {
            if (lines.First().StartsWith("5,") && lines.Skip(1).First().StartsWith("15,"))
            {
                return _belranorDataFileProcessor;
            }

            return _genericFileProcessor;
        }

        private IFileReader GetFileReader(FileInfo file)
        {
            // Only a ".xlsx" extension, compared case-insensitively, selects the Excel reader.
            // Every other file is read as text.
            if (IsExcel(file))
            {
                return new ExcelFileReader();
            }

            return new TextFileReader();
        }

        private bool IsExcel(FileInfo file)
        {
            return file.Extension.ToLower() == ".xlsx";
        }

        public void Dispose()
        {
            // Only the data file processor is disposed here.
            _dataFileProcessor.Dispose();
        }
    }
}
