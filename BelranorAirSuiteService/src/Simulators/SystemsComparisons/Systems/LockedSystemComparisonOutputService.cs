/*
 * Flattens a locked system's output and its payback result into one output-system record.
 * Compressor capacity and horsepower totals are worked out here from the system's compressors.
 */
using Belranor.AirSuite.Core.Simulators.SystemComparisons.Output;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Calculators.Payback;
using System.Linq;

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Systems
{
    /// <inheritdoc />
    public class LockedSystemComparisonOutputService : ILockedSystemComparisonOutputService
    {
        /// <inheritdoc />
        public SystemComparisonOutputSystem GetOutputSystem(LockedSystemComparisonOutput output, SystemComparisonPayback payback)
        {
            //We calculate here because we need them in the output
            var ratedCapacity = output.System.Compressors.Sum(x => x.CompressorSpecs.RatedFullLoadCapacity);
            // Each sum is taken over all compressors and is 0 for a system with none.
            var totalHp = output.System.Compressors.Sum(x => x.NominalHp);
            var ratedPackageHp = output.System.Compressors.Sum(x => x.CompressorSpecs.RatedPackage);

            // The average pressure goes into the slot where `SystemComparisonOutputService` passes
            // the average running pressure, because the locked output has no running value.
            return new SystemComparisonOutputSystem(output.ProjectId, output.System, output.AnnualKiloWattHours, output.EnergyCost, output.DemandCost, output.PeakDemand, output.OneTimeCosts,
                output.AnnualMaintenanceCosts, output.OtherAnnualCosts, output.LifeCycleYears, ratedCapacity, totalHp, ratedPackageHp, output.AveragePower, output.AverageFlow, output.AveragePressure,
                output.AnnualHours, output.ShiftSummaries, payback.AnnualSavings, payback.SimplePayback);
        }
    }
}
