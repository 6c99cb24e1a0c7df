/*
 * Declares a file processor whose guesses feed later calls. The data start index from
 * GuessDataStartLineIndex is passed to GuessColumnUnits, and ProcessAsync takes that index and the
 * guessed units to turn one file into data files.
 */
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Core.Interfaces;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace Belranor.AirSuite.Service.DataFiles.FileProcessors
{
    public interface IFileProcessor
    {
        int GuessDataStartLineIndex(IList<string>lines);

        IList<string> GuessColumnUnits(IList<string> initialLines, int startLineIndex);

        Task<IList<IDataFile>> ProcessAsync(string projectPath, Guid projectId, FileInfo file, IList<AuditDataFile> existingDataFiles, int dataStartLineIndex, IList<string> columnUnits);

        /// <summary>
        /// Start time and sample rate are guessed from the same leading lines and data start index
        /// as the units.
        /// </summary>
        DateTime GuessStartTime(FileInfo file, IList<string> initialLines, int dataStartLineIndex);

        int GuessSampleRate(FileInfo file, IList<string> initialLines, int dataStartLineIndex);
    }
}
