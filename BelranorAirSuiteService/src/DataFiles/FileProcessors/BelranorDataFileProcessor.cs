/*
 * Carries out the file-processor steps for the Belranor format. It finds the first data row, maps
 * the sensor codes on the line before that row to unit names, and parses the first line as a
 * header for the start time and sample interval. Importing copies the file into the project
 * folder, passes it to the data file processor with the given start line and units, and then
 * uploads it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Core.Interfaces;
using Belranor.AirSuite.Service.Blobs;
using Belranor.AirSuite.Service.Services.Interfaces;

namespace Belranor.AirSuite.Service.DataFiles.FileProcessors
{
    /// <summary>
    /// Handles the Belranor logger format, in which data rows begin with "15," and the start time
    /// and sample interval come from the first header line.
    /// </summary>
    public class BelranorDataFileProcessor : IBelranorDataFileProcessor
    {
        private readonly IFileUploader _fileUploader;
        private readonly IDataFileProcessor _dataFileProcessor;
        
        public BelranorDataFileProcessor(IFileUploader fileUploader, IDataFileProcessor dataFileProcessor)
        {
            _fileUploader = fileUploader;
            _dataFileProcessor = dataFileProcessor;
        }

        /// <summary>
        /// Data always starts with 15,
        /// </summary>
        public int GuessDataStartLineIndex(IList<string> lines)
        {
            // Only the supplied lines are scanned, so a data row beyond them is not found.
            for (var lineIndex = 0; lineIndex < lines.Count; lineIndex++)
            {
                if (lines[lineIndex].StartsWith("15,"))
                {
                    return lineIndex;
                }
            }

            // -1 means none of the supplied lines starts with "15,".
            return -1;
        }

        public IList<string> GuessColumnUnits(IList<string> initialLines, int startLineIndex)
        {
            var units = new List<string>();

            if (startLineIndex > 0)
            {
                var columnSensorCodes = initialLines[startLineIndex - 1].Split(',');

                // One "Unknown" is added first, and then one unit for each code from the seventh
                // field on.
                units.Add("Unknown");

                // For example, the code line "a,b,c,d,e,f,6,1,9" gives Unknown, Amps AC, kW,
                // Unknown.
                foreach (var value in columnSensorCodes.Skip(6).Select(x => x.ToLower()))
                {
                    if (value == "6")
                    {
                        units.Add("Amps AC");
                    }
                    else if (value == "1")
                    {
                        units.Add("kW");
                    }
                    else if (value == "2")
                    {
                        units.Add("psig");
                    }
                    else
                    {
                        units.Add("Unknown");
                    }
                }
            }

            return units;
        }

        public async Task<IList<IDataFile>> ProcessAsync(string projectPath, Guid projectId, FileInfo file, IList<AuditDataFile> existingDataFiles, int dataStartLineIndex, IList<string> columnUnits)
        {
            var destinationFullFileName = Path.Combine(projectPath, file.Name);

            var dataFiles = new List<IDataFile>();

            // The copy is skipped when the file already is the destination, compared
            // case-insensitively.
            if (!file.FullName.Equals(destinationFullFileName, StringComparison.InvariantCultureIgnoreCase))
            {
                // ReSharper disable once MethodHasAsyncOverload
                File.Copy(file.FullName, destinationFullFileName, true);
            }

            // The file is processed before the upload, and the upload goes under the project's
            // "Data Files" subdirectory.
            var dataFile = await _dataFileProcessor.ProcessDatFileAsync(projectId, destinationFullFileName, existingDataFiles, dataStartLineIndex, columnUnits);
            await _fileUploader.UploadFileAsync(destinationFullFileName, projectId, "Data Files");

            dataFiles.Add(dataFile);

            return dataFiles;
        }

        /// <summary>
        /// The start time comes from parsing the first line as a header. The data start index is
        /// not used.
        /// </summary>
        public DateTime GuessStartTime(FileInfo file, IList<string> initialLines, int dataStartLineIndex)
        {
            var header = new DatFileHeader(file.Name, initialLines.First());
            header.ProcessHeader();

            return header.LogStart;
        }

        public int GuessSampleRate(FileInfo file, IList<string> initialLines, int dataStartLineIndex)
        {
            // Each call parses the header again instead of sharing a result with GuessStartTime.
            var header = new DatFileHeader(file.Name, initialLines.First());
            header.ProcessHeader();

            return header.SampleInterval;
        }
    }
}
