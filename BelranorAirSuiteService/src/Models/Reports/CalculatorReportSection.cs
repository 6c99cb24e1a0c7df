/*
 * Wraps one calculator as a report section: the calculator's name and ID become the section's Name
 * and EntityId, and the calculator itself is kept in an Option.
 */
using Belranor.AirSuite.Core;
using Belranor.AirSuite.Core.CalculatorModels;
using Belranor.AirSuite.Core.Interfaces;
using Belranor.AirSuite.Core.ReportingModels;
using System;

namespace Belranor.AirSuite.Service.Models.Reports
{
    public class CalculatorReportSection : IReportSection
    {
        public CalculatorReportSection(ReportTemplate template, Calculator calculator)
        {
            ReportTemplateId = template.Id;
            Name = calculator.Name;
            // The configuration ID is fixed at 22 whatever the template holds, whereas the other
            // section types in this folder take it as a constructor argument.
            ReportSectionConfigurationId = 22;
            EntityId = calculator.Id;
            Calculator = Option<Calculator>.Create(calculator);
        }

        public Guid Id { get; set; }
        public string Name { get; set; }
        public Guid ReportId { get; set; }
        public Guid EntityId { get; }
        public int ReportSectionConfigurationId { get; set; }
        public int ReportTemplateId { get; set; }
        public int ReportIndex { get; set; }
        public Option<Calculator> Calculator { get; set; }
    }
}
