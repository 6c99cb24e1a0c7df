/*
 * Has the same inputs and double result as the simulator correction, taking a power-set input
 * instead of the site conditions that the project-conditions correction needs.
 */
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Core.Units.Power;

using Belranor.AirSuite.Service.Simulators;

namespace Belranor.AirSuite.Service.Audits.PowerCorrections.Interfaces
{
    public interface IStandardConditionsPowerCorrection
    {
        double CalculateCorrectedPower(
           ICompressorPowerSetCalculatorInput compressor,
           IPower measuredAirendPower,
           decimal pressure);
    }
}
