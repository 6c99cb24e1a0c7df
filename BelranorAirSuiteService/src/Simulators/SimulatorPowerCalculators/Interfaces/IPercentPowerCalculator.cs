/*
 * Returns power at a given percent capacity for one compressor, using an unload percent and unload
 * overrun computed beforehand.
 */
using Belranor.AirSuite.Core.LibraryModels;

namespace Belranor.AirSuite.Service.Simulators.SimulatorPowerCalculators.Interfaces
{
    public interface IPercentPowerCalculator
    {
        decimal Calculate(decimal percentCapacity, ICompressorPowerSetCalculatorInput compressor, decimal calculatedUnloadPercent, decimal unloadOverRun);
    }
}
