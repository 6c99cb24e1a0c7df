/*
 * Standalone contract for UserActivity records with no IRepository base: add, sync, and a list
 * query that takes a DateTime threshold.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Belranor.AirSuite.Core.AuthModels;

namespace Belranor.AirSuite.Repository.AuthRepositories
{
    public interface IUserActivityRepository
    {
        Task AddAsync(UserActivity activity);

        Task SyncAsync(UserActivity model);

        Task<IList<UserActivity>> GetAfterDateAsync(DateTime thresholdDate);
    }
}
