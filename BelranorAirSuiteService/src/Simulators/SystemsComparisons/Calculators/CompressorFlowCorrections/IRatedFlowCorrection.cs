/*
 * Yields a corrected rated flow for a given pressure, and system compressor inputs implement this
 * contract directly.
 */
using Belranor.AirSuite.Core.Units.Flow;
using Belranor.AirSuite.Core.Units.Pressure;

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Calculators.CompressorFlowCorrections
{
    public interface IRatedFlowCorrection
    {
        IFlow CorrectRatedFlow(IPressure pressure);
    }
}
