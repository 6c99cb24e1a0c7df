/*
 * Loads a project's JSON data file and deserializes it to T with Json.NET. The path is
 * CommonApplicationData, then the ProgramDataLocation app setting, Data\Projects, the project id
 * and the file's subdirectory, ending with EntityId plus ".json".
 */
using Newtonsoft.Json;
using Belranor.AirSuite.Core.AppDataFiles;
using System.Configuration;
using System.IO;

namespace Belranor.AirSuite.Reporting.Utility
{
    public class DataFileReader<T>
    {
        private string GetDirectory(IAppDataFile<T> appData)
        {
            var path = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData),
                ConfigurationManager.AppSettings["ProgramDataLocation"], "Data\\Projects",
                appData.ProjectId.ToString(), appData.ProjectSubDirectory);

            // The directory is created even on a read, so a missing file still leaves its folder
            // behind before StreamReader throws FileNotFoundException.
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);

            return path;
        }

        private string GetFullFileName(IAppDataFile<T> appData)
        {
            return GetDirectory(appData) + "\\" + appData.EntityId + ".json";
        }

        public T ReadData(IAppDataFile<T> appData)
        {
            var fileContent = string.Empty;
            using (var reader = new StreamReader(GetFullFileName(appData)))
            {
                fileContent = reader.ReadToEnd();
            }
            
            return JsonConvert.DeserializeObject<T>(fileContent);
        }
    }
}
