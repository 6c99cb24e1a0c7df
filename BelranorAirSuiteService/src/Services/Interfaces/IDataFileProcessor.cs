/*
 * Declares a disposable processor for logged data files. A dat file yields one data file and a csv
 * file yields a list. ProcessFileAsync works from a source file, an output name and selected
 * channels, and RestoreFilesAsync restores a project's data files.
 */
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Core.Interfaces;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace Belranor.AirSuite.Service.Services.Interfaces
{
    public interface IDataFileProcessor : IDisposable
    {
        /// <summary>
        /// Process a .dat file.
        /// </summary>

        Task<IDataFile> ProcessDatFileAsync(Guid projectId, string fullFileName, IList<AuditDataFile> existingDataFiles, int dataStartLineIndex, IList<string> columnUnits);

        Task<IList<IDataFile>> ProcessCsvFile(Guid projectId, FileInfo csvFile, string projectPath, IList<AuditDataFile> existingDataFiles, int dataStartLineIndex, IList<string> columnUnits);

        /// <summary>
        /// Takes the start line number, log start and sample interval directly, values that the
        /// Guess methods of IFileProcessor can supply, plus a flag for unmodified files.
        /// </summary>
        Task<IDataFile> ProcessFileAsync(Guid projectId, string sourceFullFileName, string outputFileName, List<IAuditChannelSelection> subChannels, int startingLineNumber, DateTime logStart, int sampleInterval, bool isUnmodifiedBelranorFile);

        Task RestoreFilesAsync(string projectPath, Guid projectId, IList<AuditDataFile> dataFiles);

    }
}
