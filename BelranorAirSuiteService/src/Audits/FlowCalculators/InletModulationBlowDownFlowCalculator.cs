/*
 * Estimates flow for an inlet-modulating compressor from power percent using two straight lines
 * that meet at 40 percent of rated capacity at 82 percent power. Below that point, capacity rises
 * from zero at the airend unload percent; above it, capacity rises to 100 at full power; readings
 * above 100 are capped.
 */
using Belranor.AirSuite.Service.Audits.Compressors;
using Belranor.AirSuite.Service.Audits.FlowCalculators.Interfaces;

namespace Belranor.AirSuite.Service.Audits.FlowCalculators
{
    public class InletModulationBlowDownFlowCalculator : IInletModulationBlowDownFlowCalculator
    {
        public decimal CalculateAcfm(NonCentrifugalCompressor compressor, double powerPercent)
        {
            decimal percentOfRatedCapacity; //Denoted as X in spreadsheet.

            if (powerPercent <= 82)
            {
                // With an unload percent of 30, 56 percent power gives (56 - 30) × 40 / 52 = 20
                // percent of capacity.
                percentOfRatedCapacity = ((decimal) powerPercent * (40M / (82M - compressor.RatedAirendUnloadPercent))) -
                                         (compressor.RatedAirendUnloadPercent * (40M / (82M - compressor.RatedAirendUnloadPercent)));
            }
            else
            {
                // At 82 this also gives 40, so the two lines join, and at 100 it gives 100.
                percentOfRatedCapacity = ((decimal) powerPercent * 10 / 3) - (70 * (30M / 9M));
            }

            // Runs after the line formulas, so readings at or under the unload percent, which the
            // lower line would make zero or negative, become zero.
            if (powerPercent <= (double) compressor.RatedAirendUnloadPercent)
            {
                percentOfRatedCapacity = 0;
            }

            if (powerPercent > 100)
            {
                percentOfRatedCapacity = 100M;
            }

            return percentOfRatedCapacity / 100M * compressor.RatedFullLoadCapacity;
        }
    }
}
