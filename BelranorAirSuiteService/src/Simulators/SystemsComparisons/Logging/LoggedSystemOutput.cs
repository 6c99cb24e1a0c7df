/*
 * Holds the results produced for one simulator system in one settable object: its comparison
 * output, range-performance summary and points, life-cycle cost comparisons, detail,
 * return-on-investment figures and compressor summaries. It has no behaviour of its own, so it
 * only carries data between the code that fills it and the code that reads it.
 */
using Belranor.AirSuite.Core.Simulators.SystemComparisons.Output;
using Belranor.AirSuite.Core.SimulatorModels.SystemComparisons;
using Belranor.AirSuite.Reporting.Simulators.SystemComparisons.IndividualSystemSummaries;
using Belranor.AirSuite.Reporting.Simulators.SystemComparisons.ReportingSources;
using Belranor.AirSuite.Reporting.Simulators.SystemComparisons.SystemRangeReports;
using System.Collections.Generic;

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Logging
{
    public class LoggedSystemOutput
    {
        public SimulatorSystem System
        {
            get;
            set;
        }
        public SystemComparisonOutputSystem SystemComparisonOutputSystem
        {
            get;
            set;
        }
        public SystemRangePerfomanceSummary SystemRangePerfomanceSummary
        {
            get;
            set;
        }
        /// <summary>
        /// The list properties start out null rather than empty, so a reader must check for null or
        /// wait until they are set before iterating.
        /// </summary>
        public List<SystemRangePerformancePoint> SystemRangePerformancePoints
        {
            get;
            set;
        }
        public List<LifeCycleCostComparison> LifeCycleCostComparisons
        {
            get;
            set;
        }
        public SystemDetail SystemDetail
        {
            get;
            set;
        }
        public List<ReturnOnInvestment> ReturnOnInvestments
        {
            get;
            set;
        }
        public CompressorSummariesOutput CompressorSummaries
        {
            get;
            set;
        }
        public List<LifeCycleCostComparison> BaseOutputs
        {
            get;
            set;
        }
        /// <summary>
        /// Defaults to 0 until set; nothing here ties it to the length of the life-cycle lists.
        /// </summary>
        public int LifeCycleYears
        {
            get;
            set;
        }
    }
}
