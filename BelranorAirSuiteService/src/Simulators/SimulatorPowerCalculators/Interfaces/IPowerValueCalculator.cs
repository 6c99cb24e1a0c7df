/*
 * Computes a power value for one compressor at a percent capacity, drawing on lineal power
 * configurations plus the unload percent and unload overrun already calculated.
 */
using System.Collections.Generic;
using Belranor.AirSuite.Core.LibraryModels;

namespace Belranor.AirSuite.Service.Simulators.SimulatorPowerCalculators.Interfaces
{
    public interface IPowerValueCalculator
    {
        decimal CalculatePowerValue(ICompressorPowerSetCalculatorInput compressor, IEnumerable<LinealPowerConfiguration> lineals, decimal percentCapacity, decimal calculatedUnloadPercent, decimal unloadOverRun);
    }
}
