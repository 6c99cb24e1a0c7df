/*
 * Contract for a report template view model. It exposes the template, its name and its type ids,
 * plus rendering, combined, attachment and enabled flags. SetReportTemplate loads a template into
 * it.
 */
using Belranor.AirSuite.Core.ReportingModels;

namespace Belranor.AirSuite.App.Reports
{
    public interface IReportTemplateViewModel
    {
        ReportTemplate Report { get; set; }
        string Name { get; set; }
        ReportTypes ReportTypeId { get; set; }
        ReportToolTypes ToolTypeId { get; set; }
        bool IsReportRenderingInProgress { get; set; }
        bool IsCombined { get; set; }
        bool IsAttachmentReport { get; set; }
        bool IsEnabled { get; set; }
        void SetReportTemplate(ReportTemplate template);
    }
}
