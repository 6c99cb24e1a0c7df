/*
 * Wraps one system of a system comparison as a report section; ReportSectionFactory creates one of
 * these for the base system and one for each other system that is on.
 */
using Belranor.AirSuite.Core;
using Belranor.AirSuite.Core.Interfaces;
using Belranor.AirSuite.Core.ReportingModels;
using Belranor.AirSuite.Core.SimulatorModels.SystemComparisons;
using System;

namespace Belranor.AirSuite.Service.Models.Reports
{
    public class SystemReportSection : IReportSection
    {
        public SystemReportSection(ReportTemplate template, SimulatorSystem system, int reportSectionConfigurationId)
        {
            ReportTemplateId = template.Id;
            // The name joins the template and system names, so template "Individual System
            // Summary" and system "Base" give "Individual System Summary - Base".
            Name = template.Name + " - " + system.Name;
            ReportSectionConfigurationId = reportSectionConfigurationId;
            // EntityId identifies the system, not the simulator that holds it.
            EntityId = system.Id;
            System = Option<SimulatorSystem>.Create(system);
        }

        public Guid Id { get; set; }
        public string Name { get; set; }
        public Guid ReportId { get; set; }
        public Guid EntityId { get; }
        public int ReportSectionConfigurationId { get; set; }
        public int ReportTemplateId { get; set; }
        public int ReportIndex { get; set; }
        public Option<SimulatorSystem> System { get; set; }
    }
}
