/*
 * Declares a worker contract with a single parameterless Start method.
 */
namespace Belranor.AirSuite.Service.Sync
{
    public interface IBackgroundSyncWorker
    {
        void Start();
    }
}
