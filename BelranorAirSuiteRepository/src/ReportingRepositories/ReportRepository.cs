/*
 * Extends the lookup repository for report section configurations with queries for one template's
 * sections and for all templates and report types.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using Belranor.AirSuite.Core.ReportingModels;
using Belranor.AirSuite.Repository.Data;
using Belranor.AirSuite.Repository.Interfaces;

namespace Belranor.AirSuite.Repository.ReportingRepositories
{
    public class ReportRepository : LookupRepository<ReportSectionConfiguration>, IReportRepository
    {
        public ReportRepository(BelranorDataContext context) : base(context)
        {
        }

        /// <summary>
        /// Matches sections on the template's Id alone and returns an empty list when none belong
        /// to it.
        /// </summary>
        public async Task<IEnumerable<ReportSectionConfiguration>> GetAllConfigurationsForTemplate(ReportTemplate template)
        {
            return await Context.Set<ReportSectionConfiguration>().Where(s => s.ReportTemplateId == template.Id)
                .ToListAsync();
        }

        /// <summary>
        /// Both of these load every row of their table, tracked by the context.
        /// </summary>
        public async Task<IEnumerable<ReportTemplate>> GetAllReportTemplates() => await Context.Set<ReportTemplate>().ToListAsync();

        public async Task<IEnumerable<ReportType>> GetAllReportTypes() => await Context.Set<ReportType>().ToListAsync();
    }
}
