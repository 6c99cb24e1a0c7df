/*
 * Declares two asynchronous reads that take no arguments and yield a sequence of report types or a
 * sequence of report templates.
 */
#region Usings

using System.Collections.Generic;
using System.Threading.Tasks;
using Belranor.AirSuite.Core.ReportingModels;

#endregion

namespace Belranor.AirSuite.Service.Services.Interfaces
{
    public interface IReportService
    {
        Task<IEnumerable<ReportType>> GetAllReportTypes();
        Task<IEnumerable<ReportTemplate>> GetAllReportTemplates();
    }
}
