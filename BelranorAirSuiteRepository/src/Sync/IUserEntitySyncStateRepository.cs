/*
 * Contract for UserEntitySyncState records, exposed on IUnitOfWork through the settable
 * UserEntitySyncStates property.
 */
using Belranor.AirSuite.Core.Sync;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Belranor.AirSuite.Repository.Sync
{
    public interface IUserEntitySyncStateRepository
    {
        Task SaveAsync(UserEntitySyncState model);

        Task<IList<UserEntitySyncState>> GetByUserAsync(Guid userProfileId);

        /// <summary>
        /// Overload of the list query, narrowed by an int entityTypeId to a single record.
        /// </summary>
        Task<UserEntitySyncState> GetByUserAsync(Guid userProfileId, int entityTypeId);
    }
}
