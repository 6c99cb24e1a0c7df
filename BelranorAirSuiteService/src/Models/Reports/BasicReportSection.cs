/*
 * Describes one report section built from a template and one section configuration, with no entity
 * behind it.
 */
using Belranor.AirSuite.Core;
using Belranor.AirSuite.Core.Interfaces;
using Belranor.AirSuite.Core.ReportingModels;
using System;

namespace Belranor.AirSuite.Service.Models.Reports
{
    public class BasicReportSection : IReportSection
    {
        public BasicReportSection (ReportTemplate template, string name, int reportSectionConfigurationId)
        {
            // EntityId is get-only and fixed to Guid.Empty here; Id, ReportId and ReportIndex keep
            // their defaults until a caller sets them.
            EntityId = Guid.Empty;
            Name = name;
            // Reads template.Id, so a null template throws here.
            ReportTemplateId = template.Id;
            ReportSectionConfigurationId = reportSectionConfigurationId;
        }

        public Guid Id { get; set; }
        public string Name { get; set; }
        public Guid ReportId { get; set; }
        public Guid EntityId { get; }
        public int ReportSectionConfigurationId { get; set; }
        public int ReportTemplateId { get; set; }
        public int ReportIndex { get; set; }
    }
}
