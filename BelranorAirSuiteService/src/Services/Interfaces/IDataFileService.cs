/*
 * Declares a disposable service: SelectFilesAsync returns data files for a project, and
 * GetFileProcessor picks an IFileProcessor from a file's lines.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Core.Interfaces;
using Belranor.AirSuite.Service.DataFiles.FileProcessors;

namespace Belranor.AirSuite.Service.Services.Interfaces
{
    public interface IDataFileService : IDisposable
    {
        Task<IEnumerable<IDataFile>> SelectFilesAsync(Guid projectId, string projectPath, IList<AuditDataFile> existingDataFiles);

        IFileProcessor GetFileProcessor(IList<string> lines);
    }
}
