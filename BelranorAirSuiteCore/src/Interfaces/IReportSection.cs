using System;

namespace Belranor.AirSuite.Core.Interfaces
{
    /// <summary>
    /// One section of a combined report: the report template and section configuration it comes
    /// from, and the entity it shows (Guid.Empty for sections tied to none).
    /// </summary>
    public interface IReportSection
    {
        string Name { get; set; }
        Guid EntityId { get; }
        int ReportSectionConfigurationId { get; set; }
        int ReportTemplateId { get; set; }
    }
}
