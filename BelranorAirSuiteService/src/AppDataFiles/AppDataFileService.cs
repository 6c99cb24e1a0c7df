/*
 * Stores one serialized value per entity as a JSON file under the machine-wide application data
 * folder, in a per-project directory taken from the file descriptor. The path is rebuilt from the
 * descriptor on every call, and the directory is created along the way. Reads, writes and
 * existence checks therefore all use the same location rules.
 */
using System;
using System.Configuration;
using System.IO;
using Newtonsoft.Json;
using Belranor.AirSuite.Core.AppDataFiles;

namespace Belranor.AirSuite.Service.AppDataFiles
{
    public class AppDataFileService<T> : IAppDataFileService<T>
    {
        /// <summary>
        /// The path is CommonApplicationData, then the ProgramDataLocation setting, then
        /// Data\Projects, the project id and the subdirectory. Because the directory is created
        /// here, even IsExistingFile leaves an empty directory behind.
        /// </summary>
        private string GetDirectory(IAppDataFile<T> appData)
        {
            var path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), ConfigurationManager.AppSettings["ProgramDataLocation"], "Data\\Projects", appData.ProjectId.ToString(), appData.ProjectSubDirectory);

            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            return path;
        }

        private string GetFullFileName(IAppDataFile<T> appData)
        {
            return GetDirectory(appData) + "\\" + appData.EntityId + ".json";
        }

        public void WriteData(IAppDataFile<T> appData)
        {
            var path = GetFullFileName(appData);

            // The old file is removed before the writer opens, so the new JSON alone makes up the
            // file.
            if (File.Exists(path))
            {
                File.Delete(path);
            }

            using (var sw = new StreamWriter(path))
            {
                var json = JsonConvert.SerializeObject(appData.Data);

                sw.Write(json);
            }
        }

        public T ReadData(IAppDataFile<T> appData)
        {
            var path = GetFullFileName(appData);

            string text;

            // The whole file is read before deserializing; if the file is missing, StreamReader
            // throws FileNotFoundException.
            using (var sr = new StreamReader(path))
            {
                text = sr.ReadToEnd();
            }

            return JsonConvert.DeserializeObject<T>(text);
        }

        public bool IsExistingFile(IAppDataFile<T> appData)
        {
            var path = GetFullFileName(appData);

            return File.Exists(path);
        }
    }
}
