/*
 * Contract for streaming items of type T to one file: InitializeFile, then AppendLine for each
 * item, then CloseFile.
 */
using Belranor.AirSuite.Core.AppDataFiles;

namespace Belranor.AirSuite.Service.AppDataFiles
{
    public interface IAppLineDataFileService<T>
    {
        void InitializeFile(IAppLineDataFile fileHeader);

        void AppendLine(T line);

        void CloseFile();
    }
}
