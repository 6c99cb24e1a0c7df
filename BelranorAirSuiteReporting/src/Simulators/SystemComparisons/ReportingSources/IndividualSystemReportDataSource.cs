/*
 * Gathers every data set for one entity's individual system report into a single object that a
 * report can bind to. Get opens one data context, has five loaders each read the entity's data
 * through it, and then copies their results into a new instance of this class. The instance Get is
 * called on is left unchanged, so callers use the returned object. The compressor loader is
 * exposed both as a whole object and through its shift rows and count as separate properties, so a
 * report can bind to each of them directly.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Belranor.AirSuite.Core.Simulators.SystemComparisons.Output;
using Belranor.AirSuite.Reporting.Simulators.SystemComparisons.IndividualSystemSummaries;
using Belranor.AirSuite.Repository.Data;

namespace Belranor.AirSuite.Reporting.Simulators.SystemComparisons.ReportingSources
{
    /// <summary>
    /// Combined data source for the individual system report; every part is loaded through one
    /// shared context that is disposed on return.
    /// </summary>
    [DataObject]
    public class IndividualSystemReportDataSource
    {
        /// <summary>
        /// Marked as the select method so that data-bound designers list it. entityId is passed
        /// unchanged to every loader.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public IndividualSystemReportDataSource Get(string entityId)
        {
            // Every part must be fully loaded into lists before this block ends, because the
            // context is disposed afterwards.
            using (var context = new BelranorDataContext())
            {
                var summaries = new IndividualLifeCycleCostComparisons();
                // All five loaders use the same context, and none of them reads another's results.
                summaries.Get(entityId, context);

                var systemDetails = new IndividualSystemComparisonOutputSystems();
                systemDetails.Get(entityId, context);

                var details = new SystemDetails();
                details.Get(entityId, context);

                var roi = new ReturnOnInvestments();
                roi.Get(entityId, context);

                var compressors = new CompressorSummaries();
                compressors.Get(entityId, context);

                // The life-cycle comparison is split into base and proposed lists, and the system
                // output into results and difference, so each can feed its own report table.
                var data = new IndividualSystemReportDataSource
                {
                    IndividualSystemComparisonOutputSystems = systemDetails.Results,
                    IndividualSystemComparisonOutputSystemsDifference = systemDetails.Difference,
                    SystemDetails = details.Results,
                    ReturnOnInvestments = roi.Results,
                    CompressorSummaries = compressors,
                    ShiftCompressorSummaries = compressors.Shifts,
                    IndividualLifeCycleCostComparisonsProposedSystem = summaries.ProposedSystem,
                    IndividualLifeCycleCostComparisonsBaseSystem = summaries.BaseSystem,
                    CompressorCount = compressors.CompressorCount
                };

                // The return happens inside the using block, so the context is disposed as control
                // leaves, after the lists have been assigned.
                return data;
            }

        }

        public IList<SystemComparisonOutputSystem> IndividualSystemComparisonOutputSystems { get; set; }
        public IList<SystemComparisonOutputSystem> IndividualSystemComparisonOutputSystemsDifference { get; set; }
        public IList<SystemDetail> SystemDetails { get; set; }
        public IList<ReturnOnInvestment> ReturnOnInvestments { get; set; }
        public CompressorSummaries CompressorSummaries { get; set; }
        public IList<ShiftCompressorSummary> ShiftCompressorSummaries { get; set; }
        public IList<LifeCycleCostComparison> IndividualLifeCycleCostComparisonsProposedSystem { get; set; }
        public IList<LifeCycleCostComparison> IndividualLifeCycleCostComparisonsBaseSystem { get; set; }
        public int CompressorCount { get; set; }
    }
}
