/*
 * Zips a local file, asks the core API for a shared access signature, and uploads the zip to the
 * container it names under "projectId/subDirectory/zipName". The upload is skipped when a blob
 * with that name already has the same MD5 as the zip. Exceptions from the request and upload steps
 * are logged through the activity service, not thrown.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Threading.Tasks;
using Microsoft.Azure.Storage.Blob;
using Newtonsoft.Json;
using Belranor.AirSuite.Client;
using Belranor.AirSuite.Service.Users;

namespace Belranor.AirSuite.Service.Blobs
{
    /// <summary>
    /// Holds the container URI read from the SharedAccessSignatures response.
    /// </summary>
    public class SasToken
    {
        public string Uri { get; set; }
    }

    public class FileUploader : IFileUploader
    {
        private readonly IClientCache _clientCache;
        private readonly IZipper _zipper;
        private readonly IUserActivityService _activityService;

        public FileUploader(IClientCache clientCache, IZipper zipper, IUserActivityService activityService)
        {
            _clientCache = clientCache;
            _zipper = zipper;
            _activityService = activityService;
        }

        public async Task UploadFileAsync(string fullFileName, Guid projectId, string subDirectory)
        {
            // A missing source file ends the call with nothing zipped or uploaded.
            if (!File.Exists(fullFileName)) return;

            var zipFullFileName = _zipper.Zip(fullFileName);

            try
            {
                var sasResponse = await _clientCache.GetCoreApiClient().GetAsync("SharedAccessSignatures");

                // A failed signature request returns without logging or uploading.
                if (sasResponse.IsSuccessStatusCode)
                {
                    var content = await sasResponse.Content.ReadAsStringAsync();
                    var sas = JsonConvert.DeserializeObject<SasToken>(content);
                    // For example, project id P, subdirectory "Data Files" and "log.zip" give
                    // "P/Data Files/log.zip".
                    var blobName = GetBlobName(zipFullFileName, projectId, subDirectory);

                    var container = new CloudBlobContainer(new Uri(sas.Uri));

                    var cloudBlob = container.GetBlockBlobReference(blobName);

                    // When the hashes match, the method returns here and the local zip stays in
                    // place.
                    var isMatching = await IsMatching(cloudBlob, zipFullFileName);

                    if (isMatching)
                    {
                        return;
                    }
                    
                    await cloudBlob.UploadFromFileAsync(zipFullFileName);

                    // The local zip is removed only after a successful upload.
                    File.Delete(zipFullFileName);
                }
            }
            catch (Exception e)
            {
                _activityService.TrackException(e);
            }
        }

        private string GetBlobName(string fullFileName, Guid projectId, string subDirectory)
        {
            var blobName = Path.GetFileName(fullFileName);
            return $"{projectId}/{subDirectory}/{blobName}";
        }

        /// <summary>
        /// A blob that does not exist never matches. Otherwise, the local file's base64 MD5 is
        /// compared with the blob's ContentMD5 property.
        /// </summary>
        private async Task<bool> IsMatching(ICloudBlob blob, string fullFileName)
        {
            if (!await blob.ExistsAsync())
            {
                return false;
            }

            var sourceMd5 = CalculateMd5(fullFileName);
            var destinationMd5 = blob.Properties.ContentMD5;

            return sourceMd5 == destinationMd5;
        }

        private static string CalculateMd5(string filename)
        {
            var fileBytes = File.ReadAllBytes(filename);
            
            var md5 = MD5.Create();
            md5.TransformBlock(fileBytes, 0, fileBytes.Length, null, 0);
            md5.TransformFinalBlock(new byte[0], 0, 0);
            return Convert.ToBase64String(md5.Hash);
        }
    }
}
