using System.Threading.Tasks;
using Belranor.AirSuite.Repository.Data;

namespace Belranor.AirSuite.Service.Sync
{
    public interface ISyncService
    {
        /// <summary>
        /// Syncs the projects, audits, evaluations, evaluation output files, comparisons, etc
        /// </summary>
        Task SyncAllAsync(IUnitOfWork uow);
        /// <summary>
        /// Sets the unit of work used by calls that are not given one, such as
        /// SyncBelranorAddedAsync.
        /// </summary>
        void SetUnitOfWork(IUnitOfWork unitOfWork);
        Task SyncBelranorAddedAsync();
    }
}
