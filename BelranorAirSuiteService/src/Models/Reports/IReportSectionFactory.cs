/*
 * Declares three ways to build report sections from a template: basic sections asynchronously,
 * calculator sections synchronously from a Calculator entity, and simulator sections
 * asynchronously from a simulator.
 */
using Belranor.AirSuite.Core.CalculatorModels;
using Belranor.AirSuite.Core.Interfaces;
using Belranor.AirSuite.Core.ReportingModels;
using Belranor.AirSuite.Service.Audits.Compressors;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Belranor.AirSuite.Service.Models.Reports
{
    public interface IReportSectionFactory
    { 
        Task<IEnumerable<IReportSection>> InitializeBasicSectionsAsync(ReportTemplate template);

        IEnumerable<IReportSection> InitializeCalculatorSections(ReportTemplate template, Calculator entity);

        Task<IEnumerable<IReportSection>> InitializeSimulatorSectionsAsync(ReportTemplate template, ISimulator entity);
    }
}
