/*
 * Writes items of type T to a per-project JSON file, one serialized item per line, through a
 * single stream that stays open between calls. Calls must run in this order: InitializeFile, then
 * any number of AppendLine, then CloseFile. The path follows the same folder layout as
 * AppDataFileService.
 */
using System;
using System.Configuration;
using System.IO;
using Newtonsoft.Json;
using Belranor.AirSuite.Core.AppDataFiles;

namespace Belranor.AirSuite.Service.AppDataFiles
{
    public class AppLineDataFileService<T> : IAppLineDataFileService<T>
    {
        private StreamWriter _sw;

        private string GetDirectory(IAppLineDataFile fileHeader)
        {
            var path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), ConfigurationManager.AppSettings["ProgramDataLocation"], "Data\\Projects", fileHeader.ProjectId.ToString(), fileHeader.ProjectSubDirectory);

            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            return path;
        }

        private string GetFullFileName(IAppLineDataFile fileHeader)
        {
            return GetDirectory(fileHeader) + "\\" + fileHeader.EntityId + ".json";
        }

        public void InitializeFile(IAppLineDataFile fileHeader)
        {
            var path = GetFullFileName(fileHeader);

            if (File.Exists(path))
            {
                File.Delete(path);
            }

            // Opening in append mode on a path just deleted starts an empty file. The writer stays
            // in _sw until CloseFile disposes it, which also flushes any buffered lines.
            _sw = new StreamWriter(path, true);
        }

        public void AppendLine(T line)
        {
            var json = JsonConvert.SerializeObject(line);

            _sw.WriteLine(json);
        }

        public void CloseFile()
        {
            _sw.Dispose();
        }
    }
}
