/*
 * Declares a contract that syncs one audit data file channel; the void return means callers cannot
 * await it.
 */
using Belranor.AirSuite.Core.AuditModels;

namespace Belranor.AirSuite.Service.Sync
{
    public interface IDataFileSyncWorker
    {
        void NoAwaitSync(AuditDataFileChannel item);
    }
}
