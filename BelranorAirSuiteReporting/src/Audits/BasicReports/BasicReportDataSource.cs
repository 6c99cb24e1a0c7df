/*
 * Collects every section of a basic audit report for one project into a single object that a
 * report can bind to. Get opens one data context and has each section helper load its rows for the
 * project id through that shared context. It then copies each helper's results into a fresh
 * instance and disposes the context. The instance Get is called on is left untouched, so callers
 * use the returned object.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Belranor.AirSuite.Repository.Data;
using Belranor.AirSuite.Reporting.Audits.CompressorSummary;
using Belranor.AirSuite.Reporting.Audits.Tables;
using Belranor.AirSuite.Reporting.Audits.FlowSummary;
using Belranor.AirSuite.Reporting.Audits.PowerSummary;
using Belranor.AirSuite.Reporting.Audits.PressureSummary;
using Belranor.AirSuite.Reporting.Audits.Shifts;
using AuditSystemShift = Belranor.AirSuite.Core.AuditModels.AuditSystemShift;
using Belranor.AirSuite.Reporting.Audits.OverallSystemEfficiency;
using System.Linq;

namespace Belranor.AirSuite.Reporting.Audits.BasicReports
{
    /// <summary>
    /// The DataObject attribute and the Select marker on Get let data-binding designers discover
    /// this class and use Get as its select method.
    /// </summary>
    [DataObject]
    public class BasicReportDataSource
    {
        /// <summary>
        /// Holds the whole helper object, unlike the other properties, which hold only a helper's
        /// result list.
        /// </summary>
        public CompressorRanges CompressorRanges { get; set; }
        public IList<CompressorPerformanceSummary> CompressorPerformanceSummaries { get; set; }
        public IList<CompressorPerformanceSummary> CompressorPerformanceSummariesTotal { get; set; }
        public IList<FlowRange> FlowRanges { get; set; }
        public IList<PowerRange> PowerRanges { get; set; }
        public IList<PressureRange> PressureRanges { get; set; }

        public IList<AuditSystemShift> Shifts { get; set; }

        public IList<SystemPerformanceSummary> SystemPerformanceSummaries { get; set; }

        public IList<SystemEfficiencyPoint> SystemEfficiencyPoints { get; set; }

        public IList<ProjectDetail> ProjectDetails { get; set; }

        /// <summary>
        /// Each call builds a new context and queries every section again, so nothing is cached
        /// between calls.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public BasicReportDataSource Get(string projectId)
        {
            BelranorDataContext context = new BelranorDataContext();
            var compressorRanges = new CompressorRanges();
            compressorRanges.Get(projectId, context);

            var compressorPerformanceSummaries = new CompressorPerformanceSummaries();
            // Get and GetTotal run on the same helper, which afterwards supplies both the
            // per-compressor list and the totals list read below.
            compressorPerformanceSummaries.Get(projectId, context);
            compressorPerformanceSummaries.GetTotal(projectId, context);

            var flowRanges = new FlowRanges();
            flowRanges.Get(projectId, context);

            var powerRanges = new PowerRanges();
            powerRanges.Get(projectId, context);

            var pressureRanges = new PressureRanges();
            pressureRanges.Get(projectId, context);

            var systemShifts = new SystemShifts();
            systemShifts.Get(projectId, context);

            var systemPerformanceSummaries = new SystemPerformanceSummaries();
            systemPerformanceSummaries.Get(projectId, context);

            var systemEfficiencyPoints = new SystemEfficiencyPoints();
            systemEfficiencyPoints.Get(projectId, context);

            var projectDetails = new ProjectDetails();
            projectDetails.Get(projectId, context);

            var dataSource = new BasicReportDataSource();
            dataSource.CompressorRanges = compressorRanges;
            dataSource.CompressorPerformanceSummaries = compressorPerformanceSummaries.Results;
            dataSource.CompressorPerformanceSummariesTotal = compressorPerformanceSummaries.Totals;
            dataSource.FlowRanges = flowRanges.Results;
            dataSource.PowerRanges = powerRanges.Results;
            dataSource.PressureRanges = pressureRanges.Results;
            dataSource.Shifts = systemShifts.Results;
            dataSource.SystemPerformanceSummaries = systemPerformanceSummaries.Results;
            dataSource.SystemEfficiencyPoints = systemEfficiencyPoints.Results;
            dataSource.ProjectDetails = projectDetails.Results;

            // Disposal comes only after every helper has finished its Get call, because all of
            // them share this one context.
            context.Dispose();

            return dataSource;
        }
    }
}
