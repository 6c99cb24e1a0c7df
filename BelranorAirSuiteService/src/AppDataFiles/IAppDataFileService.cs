/*
 * Contract for reading, writing and checking a whole-file JSON value of type T, addressed by an
 * IAppDataFile descriptor.
 */
using Belranor.AirSuite.Core.AppDataFiles;

namespace Belranor.AirSuite.Service.AppDataFiles
{
    public interface IAppDataFileService<T>
    {
        T ReadData(IAppDataFile<T> appData);

        void WriteData(IAppDataFile<T> appData);

        bool IsExistingFile(IAppDataFile<T> appData);
    }
}
