/*
 * Builds the compressor-summary report data for one simulator system. The public Get overloads
 * turn the entity id into a Guid and call GetCompressorSummaries, which loads the system, folds
 * its per-compressor shift rows into one entry per shift, and fills up to five compressor slots
 * and a total. Get then copies that result onto the instance properties, which is where the report
 * reads its data.
 */
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Core.Simulators.SystemComparisons.Output;
using Belranor.AirSuite.Core.SimulatorModels.SystemComparisons;
using Belranor.AirSuite.Repository.Data;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Entity;
using System.Linq;
using SimulatorSystem = Belranor.AirSuite.Core.SimulatorModels.SystemComparisons.SimulatorSystem;

namespace Belranor.AirSuite.Reporting.Simulators.SystemComparisons.IndividualSystemSummaries
{
    [DataObject]
    public class CompressorSummaries
    {
        /// <summary>
        /// The five slots start as empty summaries so that a system with fewer running compressors
        /// still has non-null objects in the unused slots.
        /// </summary>
        public CompressorSummaries()
        {
            Compressor1 = new CompressorSummary();
            Compressor2 = new CompressorSummary();
            Compressor3 = new CompressorSummary();
            Compressor4 = new CompressorSummary();
            Compressor5 = new CompressorSummary();
        }

        public CompressorSummary Compressor1 { get; set; }
        public CompressorSummary Compressor2 { get; set; }
        public CompressorSummary Compressor3 { get; set; }
        public CompressorSummary Compressor4 { get; set; }
        public CompressorSummary Compressor5 { get; set; }
        public CompressorSummary TotalSummary { get; set; }
        public int CompressorCount { get; set; }
        public string SummaryHeader { get; set; }
        public string CapacityHeader { get; set; }
        public IList<ShiftCompressorSummary> Shifts { get; set; }

        /// <summary>
        /// Each call opens a new data context; the overload below lets a caller pass in its own
        /// context.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public IList<SystemComparisonOutputSystem> Get(string entityId)
        {
            var context = new BelranorDataContext();
            return Get(entityId, context);
        }

        public IList<SystemComparisonOutputSystem> Get(string entityId, BelranorDataContext context)
        {
            // The Guid constructor throws a FormatException if entityId is not a valid Guid
            // string.
            var systemId = new Guid(entityId);

            var output = GetCompressorSummaries(context, systemId);
            Compressor1 = output.Compressor1;
            Compressor2 = output.Compressor2;
            Compressor3 = output.Compressor3;
            Compressor4 = output.Compressor4;
            Compressor5 = output.Compressor5;

            TotalSummary = output.TotalSummary;
            CompressorCount = output.CompressorCount;
            SummaryHeader = output.SummaryHeader;
            CapacityHeader = output.CapacityHeader;

            Shifts = output.Shifts;

            //We need to return something that is not null to make 
            //sure the preview is refreshed.  We wont use the returned
            //system, though.
            return new List<SystemComparisonOutputSystem>();
        }

        /// <summary>
        /// First throws if no system has this id. The result is fully computed here and does not
        /// depend on instance state, so this method can be called without Get.
        /// </summary>
        public static CompressorSummariesOutput GetCompressorSummaries(
            BelranorDataContext context, Guid id)
        {
            var output = new CompressorSummariesOutput();
            var system = context.SimulatorSystems
                .Include(x => x.Compressors.Select(c => c.CompressorSpecs))
                .First(x => x.Id == id);

            // Only running compressors, in Index order, get per-compressor slots. Position i in
            // this list must match position i in each shift's CostCapacities, which
            // SetCompressorSummary relies on.
            var systemCompressors = system.Compressors
                .Where(x => x.IsOn).OrderBy(x => x.Index).ToList();

            // Each row holds one compressor's figures for one shift. Rows that share a ShiftIndex
            // are merged into a single shift entry below.
            var shifts = context.SystemShiftSummaries
                .Where(x => x.SystemId == id)
                .OrderBy(x => x.ShiftIndex);

            Dictionary<int, ShiftCompressorSummary> shiftsDictionary = new Dictionary<int, ShiftCompressorSummary>();

            output.CompressorCount = systemCompressors.Count;
            output.SummaryHeader = (system.IsBaseSystem) ? "Base System Compressor Summary" : "System Compressor Summary";
            output.CapacityHeader = (system.ShiftSet.IsUsingAuditData) ? "% Cap / % Run" : "% Capacity";

            // The first row of a shift creates its entry, with a label and the rounded flow and
            // hours. Later rows of the same shift only add their compressor's capacity, cost and
            // run time.
            foreach (var summary in shifts)
            {
                if (shiftsDictionary.ContainsKey(summary.ShiftIndex))
                {
                    shiftsDictionary[summary.ShiftIndex]
                        .SetCompressor(summary.CompressorIndex, summary.PercentCapacity,
                            summary.Cost, summary.PercentRunTime, system.ShiftSet.IsUsingAuditData);
                }
                else
                {
                    // Math.Round with 0 digits rounds midpoints to the even number, so 1250.5
                    // becomes "1250 CFM" and 1251.5 becomes "1252 CFM".
                    string requiredFlow = $"{Math.Round(summary.RequiredFlow, 0)} CFM";
                    string annualHours = $"{Math.Round(summary.AnnualHours, 0)} Hours";

                    // Without audit data, a bare name is prefixed, so "2" becomes "Shift 2". A
                    // name that already contains "Shift", such as "Day Shift", is kept unchanged.
                    var shift = new ShiftCompressorSummary(
                        (system.ShiftSet.IsUsingAuditData || summary.ShiftName.Contains("Shift"))
                            ? summary.ShiftName : $"Shift {summary.ShiftName}", summary.ShiftIndex,
                        requiredFlow, annualHours);

                    shift.SetCompressor(summary.CompressorIndex, summary.PercentCapacity,
                        summary.Cost, summary.PercentRunTime, system.ShiftSet.IsUsingAuditData);
                    shiftsDictionary.Add(summary.ShiftIndex, shift);
                }
            }

            output.Shifts = shiftsDictionary.Values.ToList();

            // Every running compressor is passed in, but SetCompressorSummary stores only
            // positions 0 to 4. A sixth compressor onward has no slot.
            for (int i = 0; i < systemCompressors.Count; i++)
            {
                SetCompressorSummary(i, systemCompressors[i], output);
            }

            // These totals sum over all of the system's compressors, including ones that are off,
            // unlike the per-compressor slots above.
            var totalNominalHp = system.Compressors.Sum(x => x.NominalHp);
            var totalFlow = system.Compressors.Sum(x => x.CompressorSpecs.RatedFullLoadCapacity);
            var totalPackageCost = system.Compressors.Sum(x => x.CompressorSpecs.RatedPackage);
            var totalMaintenanceCost = system.Compressors.Sum(x => x.AnnualMaintenanceCost);
            var totalOtherCost = system.Compressors.Sum(x => x.OtherAnnualCost);

            // The total cost is the sum of every cost entry in every shift. It does not reuse the
            // per-compressor costs.
            var totalCost = output.Shifts
                .SelectMany(x => x.CostCapacities)
                .Sum(x => x.Cost);

            // A locked audit system is shown as "Measured" instead of its sequencing mode.
            string controlType = (system.IsLockedAuditSystem) ? "Measured" : system.SequencingMode;

            output.TotalSummary = new CompressorSummary("Total", string.Empty, string.Empty,
                        totalNominalHp, controlType,
                        totalFlow, totalPackageCost, totalMaintenanceCost,
                        totalOtherCost, totalCost);

            return output;
        }

        /// <summary>
        /// i is the compressor's position among running compressors. Its cost is the sum, over all
        /// shifts, of that shift's cost entry at position i, so each shift must have an entry at
        /// that position.
        /// </summary>
        private static void SetCompressorSummary(int i, SystemCompressor compressor,
            CompressorSummariesOutput output)
        {
            var cost = output.Shifts.Sum(x => x.CostCapacities[i].Cost);

            var summary = new CompressorSummary(compressor.Name, compressor.Manufacturer,
                        compressor.ModelNumber, compressor.NominalHp, compressor.ControlType,
                        compressor.CompressorSpecs.RatedFullLoadCapacity, compressor.CompressorSpecs.RatedPackage,
                        compressor.AnnualMaintenanceCost, compressor.OtherAnnualCost,
                        cost);
            switch (i)
            {
                case 0:
                    output.Compressor1 = summary;
                    break;
                case 1:
                    output.Compressor2 = summary;
                    break;
                case 2:
                    output.Compressor3 = summary;
                    break;
                case 3:
                    output.Compressor4 = summary;
                    break;
                case 4:
                    output.Compressor5 = summary;
                    break;
                // Positions past the fifth are dropped, so the totals can include compressors that
                // have no slot of their own.
                default:
                    break;
            }
        }
    }
}
