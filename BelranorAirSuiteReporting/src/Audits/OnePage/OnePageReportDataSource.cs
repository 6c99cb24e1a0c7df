/*
 * Gathers every dataset for the one-page audit report into a single object. Get opens one data
 * context and hands it to each report builder in turn. It then copies each builder's filled output
 * into a new instance, which it returns.
 */
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Reporting.Audits.CompressorSummary;
using Belranor.AirSuite.Reporting.Audits.FlowSummary;
using Belranor.AirSuite.Reporting.Audits.OverallSystemEfficiency;
using Belranor.AirSuite.Reporting.Audits.PowerSummary;
using Belranor.AirSuite.Reporting.Audits.PressureSummary;
using Belranor.AirSuite.Reporting.Audits.Shifts;
using Belranor.AirSuite.Reporting.Audits.Tables;
using Belranor.AirSuite.Repository.Data;
using System.Collections.Generic;
using System.ComponentModel;

namespace Belranor.AirSuite.Reporting.Audits.OnePage
{
    [DataObject]
    public class OnePageReportDataSource
    {
        /// <summary>
        /// Holds the builder object itself rather than a result list, unlike every other property
        /// here.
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

        [DataObjectMethod(DataObjectMethodType.Select)]
        public OnePageReportDataSource Get(string projectId)
        {
            // One context is shared by all builders, so each dataset is read through it, and it
            // has to stay open until the last Get has run.
            using (var context = new BelranorDataContext())
            {
                var compressorRanges = new CompressorRanges();
                // Return values are ignored; each builder keeps its output on its own properties,
                // which are read when the result is assembled below.
                compressorRanges.Get(projectId, context);

                var compressorPerformanceSummaries = new CompressorPerformanceSummaries();
                compressorPerformanceSummaries.Get(projectId, context);
                // Both calls are made on the same builder because its Results and Totals are
                // copied separately.
                compressorPerformanceSummaries.GetTotal(projectId, context);

                var flowRanges = new FlowRanges();
                flowRanges.Get(projectId, context);

                var powerRanges = new PowerRanges();
                powerRanges.Get(projectId, context);

                var pressureRanges = new PressureRanges();
                pressureRanges.Get(projectId, context);

                var shifts = new SystemShifts();
                shifts.Get(projectId, context);

                var systemPerformanceSummaries = new SystemPerformanceSummaries();
                systemPerformanceSummaries.Get(projectId, context);

                var systemEfficiencyPoints = new SystemEfficiencyPoints();
                systemEfficiencyPoints.Get(projectId, context);

                var projectDetails = new ProjectDetails();
                projectDetails.Get(projectId, context);

                // A new instance is filled and returned, so the object that Get was called on
                // keeps its properties unset.
                var data = new OnePageReportDataSource();
                data.CompressorRanges = compressorRanges;
                data.CompressorPerformanceSummaries = compressorPerformanceSummaries.Results;
                data.CompressorPerformanceSummariesTotal = compressorPerformanceSummaries.Totals;
                data.FlowRanges = flowRanges.Results;
                data.PowerRanges = powerRanges.Results;
                data.PressureRanges = pressureRanges.Results;
                data.Shifts = shifts.Results;
                data.SystemPerformanceSummaries = systemPerformanceSummaries.Results;
                data.SystemEfficiencyPoints = systemEfficiencyPoints.Results;
                data.ProjectDetails = projectDetails.Results;

                context.Dispose();

                return data;
            }
        }
    }
}
