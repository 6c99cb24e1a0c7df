/*
 * Flattens a simulated system's output and its payback result into one output-system record. It
 * adds compressor capacity and horsepower totals worked out from the system.
 */
using Belranor.AirSuite.Core.Simulators.SystemComparisons.Output;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Calculators.Payback;
using System.Linq;

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Systems
{
    /// <inheritdoc />
    public class SystemComparisonOutputService : ISystemComparisonOutputService
    {
        /// <inheritdoc />
        public SystemComparisonOutputSystem GetOutputSystem(SystemComparisonOutput output, SystemComparisonPayback payback)
        {
            //We calculate here because we need them in the output
            var ratedCapacity = output.System.Compressors.Sum(x => x.CompressorSpecs.RatedFullLoadCapacity);
            // Each sum is taken over all compressors and is 0 for a system with none.
            var totalHp = output.System.Compressors.Sum(x => x.NominalHp);
            var ratedPackageHp = output.System.Compressors.Sum(x => x.CompressorSpecs.RatedPackage);

            // The average running pressure goes in the pressure slot, where the locked-system
            // service passes the plain average pressure.
            return new SystemComparisonOutputSystem(output.ProjectId, output.System, output.AnnualKiloWattHours, output.EnergyCost, output.DemandCost, output.PeakDemand, output.OneTimeCosts,
                output.AnnualMaintenanceCosts, output.OtherAnnualCosts, output.LifeCycleYears, ratedCapacity, totalHp, ratedPackageHp, output.AveragePower, output.AverageFlow, output.AverageRunningPressure,
                output.AnnualHours, output.ShiftSummaries, payback.AnnualSavings, payback.SimplePayback);
        }
    }
}
