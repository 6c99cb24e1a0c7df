/*
 * Fetches a project's list of audit data file URIs from the core API and downloads each blob into
 * a per-customer, per-project folder. Each download is unzipped, and every newly extracted file
 * goes to the data file processor. The downloaded archive is deleted after processing, but the
 * extracted files remain. A failed API call is recorded as an event and a null URI list as an
 * exception; neither case throws.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Azure.Storage.Blob;
using Newtonsoft.Json;
using Belranor.AirSuite.Client;
using Belranor.AirSuite.Client.Authentication;
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Service.Services.Interfaces;
using Belranor.AirSuite.Service.Users;

namespace Belranor.AirSuite.Service.Blobs
{
    public class FileDownloader : IFileDownloader
    {
        private readonly IClientCache _clientCache;
        private readonly IMsalAuthenticationService _authenticationHelper;
        private readonly IZipper _zipper;
        private readonly IDataFileProcessor _dataFileProcessor;
        private readonly IUserActivityService _userActivityService;

        public FileDownloader(
            IClientCache clientCache,
            IMsalAuthenticationService authenticationHelper,
            IZipper zipper,
            IDataFileProcessor dataFileProcessor,
            IUserActivityService userActivityService)
        {
            _clientCache = clientCache;
            _authenticationHelper = authenticationHelper;
            _zipper = zipper;
            _dataFileProcessor = dataFileProcessor;
            _userActivityService = userActivityService;
        }

        public async Task DownloadProjectFilesAsync(string customerName, string projectName, Guid originalProjectId, Guid projectId, IList<AuditDataFile> existingDataFiles)
        {
            // The file list is requested for originalProjectId, while the extracted files are
            // processed under projectId. The two ids may differ.
            var response = await _clientCache.GetCoreApiClient().GetAsync($"projects/{originalProjectId}/auditdatafiles");

            if (response.IsSuccessStatusCode)
            {
                var content = await response.Content.ReadAsStringAsync();
                var uris = JsonConvert.DeserializeObject<IList<Uri>>(content);

                if (uris == null)
                {
                    _userActivityService.TrackException(new Exception($"DownloadProjectFilesAsync:uris is null for originalProjectId: {originalProjectId}"));
                    return;
                }

                // The folder is the BaseUserFilesPath app setting plus the customer and project
                // names, such as base\Customer\Project, and it is created if it is absent.
                var basePath = Path.Combine(ConfigurationManager.AppSettings["BaseUserFilesPath"], customerName, projectName);

                if (!Directory.Exists(basePath))
                {
                    Directory.CreateDirectory(basePath);
                }

                foreach (var uri in uris)
                {
                    var blob = new CloudBlockBlob(uri);
                    // The file name is the last path segment of the blob name, so "a/b/data.zip"
                    // gives "data.zip".
                    var fileName = blob.Name.Split('/').Last();

                    if (fileName == null)
                    {
                        _userActivityService.TrackException(new Exception("DownloadProjectFilesAsync:fileName is null for blob: " + blob.Name));
                        continue;
                    }

                    var fullDownloadFileName = Path.Combine(basePath, fileName);
                    // FileMode.Create overwrites any earlier download with the same name.
                    await blob.DownloadToFileAsync(fullDownloadFileName, FileMode.Create);

                    // Unzip returns only the files that were new or changed, so identical files
                    // already in the folder are not processed again.
                    var extractedFullFileNames = _zipper.Unzip(fullDownloadFileName, basePath);
                    foreach (var extractedFullFileName in extractedFullFileNames)
                    {
                        // -1 is passed as the start line and an empty list as the column units.
                        await _dataFileProcessor.ProcessDatFileAsync(projectId, extractedFullFileName, existingDataFiles, -1, new List<string>());
                    }

                    File.Delete(fullDownloadFileName);
                }
            }
            else
            {
                var properties = new Dictionary<string, string>
                {
                    { "ProjectId", originalProjectId.ToString() },
                    { "ResponseCode", response.StatusCode.ToString() }
                };

                // Records the project id and the HTTP status code instead of throwing.
                _userActivityService.Event("DownloadProjectFilesAsync", properties, "DownloadProjectFilesAsync");
            }
        }
    }
}
