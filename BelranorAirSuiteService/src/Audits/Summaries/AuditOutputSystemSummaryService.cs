/*
 * Persists a system-level audit summary through the unit of work and returns the stored copy;
 * disposing the service also disposes the unit of work.
 */
using System;
using System.Threading.Tasks;
using Belranor.AirSuite.Core.ReportingModels;
using Belranor.AirSuite.Repository.Data;

namespace Belranor.AirSuite.Service.Audits.Summaries
{
    public class AuditOutputSystemSummaryService : IAuditOutputSystemSummaryService, IDisposable
    {
        private readonly IUnitOfWork _unitOfWork;

        public AuditOutputSystemSummaryService(IUnitOfWork unitOfWork)
        {
            _unitOfWork = unitOfWork;
        }

        public async Task<AuditOutputSystemSummary> SaveAsync(AuditOutputSystemSummary entity)
        {
            await _unitOfWork.AuditOutputSystemSummaries.SaveAsync(entity);
            // Reloads by id after saving, so the caller gets the repository's version rather than
            // the instance it passed in.
            return await _unitOfWork.AuditOutputSystemSummaries.GetAsync(entity.Id);
        }

        public void Dispose()
        {
            ((IDisposable)_unitOfWork).Dispose();
        }
    }
}
