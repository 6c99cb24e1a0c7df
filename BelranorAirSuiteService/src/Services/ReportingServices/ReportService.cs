/*
 * Passes report template and report type queries straight to the unit of work's report repository,
 * with no filtering, caching or reshaping of its own.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Belranor.AirSuite.Service.Services.Interfaces;
using Belranor.AirSuite.Core.ReportingModels;
using Belranor.AirSuite.Repository.Data;

namespace Belranor.AirSuite.Service.Services.ReportingServices
{
    public class ReportService : IReportService
    {
        private readonly IUnitOfWork _unitOfWork;

        public ReportService(IUnitOfWork unitOfWork)
        {
            _unitOfWork = unitOfWork;
        }

        /// <summary>
        /// Results are not kept, so each call reaches the repository again.
        /// </summary>
        public async Task<IEnumerable<ReportTemplate>> GetAllReportTemplates()
        {
            return await _unitOfWork.Reports.GetAllReportTemplates();
        }

        public async Task<IEnumerable<ReportType>> GetAllReportTypes()
        {
            return await _unitOfWork.Reports.GetAllReportTypes();
        }
    }
}
