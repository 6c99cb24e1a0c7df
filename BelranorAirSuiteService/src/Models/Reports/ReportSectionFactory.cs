/*
 * Builds report sections for a template, loading that template's section configurations through
 * the unit of work's report repository. Basic sections map one to one from configurations, and
 * calculator sections are always a single section. Simulator sections depend first on the template
 * name, then on the simulator type: the "Individual System Summary" template yields one section
 * per system, a SystemComparison keeps only certain configurations, and any other simulator gets
 * one SimulatorReportSection per configuration.
 */
using Belranor.AirSuite.Core;
using Belranor.AirSuite.Core.CalculatorModels;
using Belranor.AirSuite.Core.Interfaces;
using Belranor.AirSuite.Core.ReportingModels;
using Belranor.AirSuite.Repository.Data;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Belranor.AirSuite.Service.Models.Reports
{
    public class ReportSectionFactory : IReportSectionFactory
    {
        private readonly IUnitOfWork _unitOfWork;

        public ReportSectionFactory(IUnitOfWork unitOfWork)
        {
            _unitOfWork = unitOfWork;
        }

        public async Task<IEnumerable<IReportSection>> InitializeBasicSectionsAsync(ReportTemplate template)
        {
            var reportSectionConfigurations = await _unitOfWork.Reports.GetAllConfigurationsForTemplate(template);

            var sectionList = new List<BasicReportSection>();
            // Each configuration supplies the section's Name and ReportSectionConfigurationId; an
            // empty configuration list gives an empty result.
            reportSectionConfigurations.ToList().ForEach(c => sectionList.Add(new BasicReportSection(template, c.Name, c.Id)));
            return sectionList;
        }

        public IEnumerable<IReportSection> InitializeCalculatorSections(ReportTemplate template, Calculator entity)
        {
            return new List<CalculatorReportSection> { new CalculatorReportSection(template, entity) };
        }

        public async Task<IEnumerable<IReportSection>> InitializeSimulatorSectionsAsync(ReportTemplate template, ISimulator entity)
        {
            var sections = new List<IReportSection>();
            var reportSectionConfigurations = await _unitOfWork.Reports.GetAllConfigurationsForTemplate(template);

            if (template.Name == "Individual System Summary")
            {
                // First throws InvalidOperationException if either configuration name is missing
                // for this template, so both must exist before any section is built.
                var systemBaseReportSectionConfiguration = reportSectionConfigurations.First(x => x.Name == "Individual Base System Summary").Id;
                var systemIndividualReportSectionConfiguration = reportSectionConfigurations.First(x => x.Name == "Individual System Summary").Id;

                // First throws if no system is marked as base. The base system's section always
                // comes first, followed by the other systems that are on, in ascending Index
                // order; systems that are off get no section.
                var baseSystem = entity.GetSimulator().SystemComparison.Systems.First(x => x.IsBaseSystem);
                sections.Add(new SystemReportSection(template, baseSystem, systemBaseReportSectionConfiguration));

                foreach (var system in entity.GetSimulator().SystemComparison.Systems.Where(x => !x.IsBaseSystem && x.IsOn).OrderBy(x => x.Index))
                {
                    sections.Add(new SystemReportSection(template, system, systemIndividualReportSectionConfiguration));
                }
            }
            else if (entity is Simulators.SystemComparison)
            {
                reportSectionConfigurations.ToList().ForEach(c =>
                {
                    // Only the one-page and range configurations become sections, and the
                    // individual compressor details configuration is skipped; any other name
                    // throws out of ForEach, so the call fails and no sections are returned.
                    if (c.Name == "System Comparison One Page Report" ||
                        c.Name == "System Range Report")
                    {
                        sections.Add(new SystemSimulatorReportSection(template, entity, c.Id));
                    }
                    else if (c.Name != "System Comparison Individual Compressor Details Report")
                    {
                        throw new System.NotImplementedException("Unknown report.");
                    }
                });
            }
            else
            {
                reportSectionConfigurations.ToList().ForEach(c => sections.Add(new SimulatorReportSection(template, entity, c.Id)));
            }

            return sections;
        }
    }
}
