/*
 * Declares creating a named report for a project from a sequence of sections, such as those
 * IReportSectionFactory builds.
 */
using System.Collections.Generic;
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Core.Interfaces;
using Belranor.AirSuite.Core.ReportingModels;
namespace Belranor.AirSuite.Service.Reporting
{
    public interface IReportGenerator
    {
        void Create(Project project, IEnumerable<IReportSection> combinedReports, string reportName);
    }
}
