/*
 * Declares a disposable store for system output data: GetDataAsync returns the points for an id,
 * and SaveAsync stores one data set.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Belranor.AirSuite.Core.ReportingModels;

namespace Belranor.AirSuite.Service.DataFiles
{
    public interface IAuditOutputSystemDataService : IDisposable
    {
        Task<IList<AuditOutputSystemDataPoint>> GetDataAsync(Guid id);

        Task SaveAsync(AuditOutputSystemData data);
    }
}
