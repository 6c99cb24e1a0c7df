/*
 * Declares an asynchronous download of a project's files. The files are identified by customer and
 * project names plus the original and current project ids, and the project's existing data files
 * are passed in.
 */
using System;
using System.Security.Cryptography;
using System.Threading.Tasks;
using Belranor.AirSuite.Service.Services;
using System.Collections.Generic;
using Belranor.AirSuite.Core.AuditModels;

namespace Belranor.AirSuite.Service.Blobs
{
    public interface IFileDownloader
    {
        Task DownloadProjectFilesAsync(string customerName, string projectName, Guid originalProjectId, Guid projectId, IList<AuditDataFile> existingDataFiles);
    }
}
