/*
 * Computes a power from a required flow against a rated flow at one pressure, reading any further
 * compressor and site data from the system compressor input and the site input.
 */
using Belranor.AirSuite.Core.Units.Flow;
using Belranor.AirSuite.Core.Units.Power;
using Belranor.AirSuite.Core.Units.Pressure;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.Compressors;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.Sites;

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Calculators.CompressorPowers
{
    public interface IPowerCalculator
    {
        IPower Calculate(IFlow requiredFlow, IFlow ratedFlow, IPressure pressure, ISystemCompressorInput systemCompressor, ISystemSiteInput site);
    }
}
