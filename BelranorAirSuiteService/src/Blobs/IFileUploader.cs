/*
 * Declares an asynchronous upload of one file, by full name, into a subdirectory under a project
 * id.
 */
using System;
using System.Threading.Tasks;
using System.Security.Cryptography;
using Belranor.AirSuite.Service.Services;

namespace Belranor.AirSuite.Service.Blobs
{
    public interface IFileUploader
    {
        Task UploadFileAsync(string fullFileName, Guid projectId, string subDirectory);
    }
}
