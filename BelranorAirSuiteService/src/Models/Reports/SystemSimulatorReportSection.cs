/*
 * Wraps a system comparison simulator as a report section for one configuration;
 * ReportSectionFactory creates it for the one-page and range report configurations.
 */
using Belranor.AirSuite.Core;
using Belranor.AirSuite.Core.Interfaces;
using Belranor.AirSuite.Core.ReportingModels;
using System;

namespace Belranor.AirSuite.Service.Models.Reports
{
    public class SystemSimulatorReportSection : IReportSection
    {
        public SystemSimulatorReportSection(ReportTemplate template, ISimulator simulator, int reportSectionConfigurationId)
        {
            ReportTemplateId = template.Id;
            // The name uses the same "template - simulator" pattern as SimulatorReportSection.
            Name = template.Name + " - " + simulator.Name;
            ReportSectionConfigurationId = reportSectionConfigurationId;
            Simulator = Option<ISimulator>.Create(simulator);
        }

        public Guid Id { get; set; }
        public string Name { get; set; }
        public Guid ReportId { get; set; }
        public Guid EntityId { get; }
        public int ReportSectionConfigurationId { get; set; }
        public int ReportTemplateId { get; set; }
        public int ReportIndex { get; set; }
        public Option<ISimulator> Simulator { get; set; }
    }
}
