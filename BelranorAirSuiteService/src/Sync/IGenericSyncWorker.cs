/*
 * Declares a generic worker contract that accepts items of type T through Enqueue.
 */
namespace Belranor.AirSuite.Service.Sync
{
    public interface IGenericSyncWorker<T>
    {
        void Enqueue(T item);
    }
}
