/*
 * Wraps a simulator as a report section for one section configuration, naming it after both the
 * template and the simulator and using the simulator's ID as EntityId.
 */
using Belranor.AirSuite.Core;
using Belranor.AirSuite.Core.Interfaces;
using Belranor.AirSuite.Core.ReportingModels;
using System;

namespace Belranor.AirSuite.Service.Models.Reports
{
    public class SimulatorReportSection : IReportSection
    {
        public SimulatorReportSection(ReportTemplate template, ISimulator simulator, int reportSectionConfigurationId)
        {
            ReportTemplateId = template.Id;
            // Example: template "Summary" and simulator "Plant A" give the name "Summary - Plant
            // A".
            Name = template.Name + " - " + simulator.Name;
            ReportSectionConfigurationId = reportSectionConfigurationId;
            EntityId = simulator.Id;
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
