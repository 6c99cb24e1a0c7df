/*
 * Contract for HistogramBar storage: the generic IRepository members plus a delete keyed by
 * project id, exposed on IUnitOfWork as HistogramBars.
 */
using Belranor.AirSuite.Core.ReportingModels;
using Belranor.AirSuite.Repository.Interfaces;
using System;
using System.Threading.Tasks;

namespace Belranor.AirSuite.Repository.AuditRepositories
{
    public interface IHistogramBarRepository : IRepository<HistogramBar>
    {
        Task DeleteByProjectIdAsync(Guid projectId);
    }
}
