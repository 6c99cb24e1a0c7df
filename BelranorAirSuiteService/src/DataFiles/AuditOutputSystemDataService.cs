/*
 * Wraps an injected unit of work and disposes it along with itself. Both data methods throw
 * NotSupportedException. Because they are async, the exception is carried by the returned task and
 * surfaces only when that task is awaited.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Belranor.AirSuite.Core.ReportingModels;
using Belranor.AirSuite.Repository.Data;

namespace Belranor.AirSuite.Service.DataFiles
{
    public class AuditOutputSystemDataService : IAuditOutputSystemDataService
    {
        private readonly IUnitOfWork _unitOfWork;

        public AuditOutputSystemDataService(IUnitOfWork unitOfWork)
        {
            _unitOfWork = unitOfWork;
        }

        public void Dispose()
        {
            // The null-conditional call lets a service built with a null unit of work dispose
            // without error.
            _unitOfWork?.Dispose();
        }

        public async Task<IList<AuditOutputSystemDataPoint>> GetDataAsync(Guid id)
        {
            throw new NotSupportedException();
        }

        public async Task SaveAsync(AuditOutputSystemData data)
        {
            throw new NotSupportedException();
        }
    }
}
