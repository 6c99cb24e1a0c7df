/*
 * Lookup contract whose inherited int-keyed members serve ReportSectionConfiguration, plus
 * listings of report types and report templates.
 */
using Belranor.AirSuite.Core.ReportingModels;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Belranor.AirSuite.Repository.Interfaces
{
    public interface IReportRepository : ILookupRepository<ReportSectionConfiguration>
    {
        Task<IEnumerable<ReportType>> GetAllReportTypes();

        Task<IEnumerable<ReportTemplate>> GetAllReportTemplates();

        /// <summary>
        /// Takes a whole ReportTemplate rather than an id.
        /// </summary>
        Task<IEnumerable<ReportSectionConfiguration>> GetAllConfigurationsForTemplate(ReportTemplate template);
    }
}
