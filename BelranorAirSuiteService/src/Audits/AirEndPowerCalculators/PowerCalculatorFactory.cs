/*
 * Picks the power calculator for a compressor from its PowerReadingIncludesFanAuxPower flag: the
 * package-reading calculator when the flag is set, the main-motor one otherwise, each bound to
 * that compressor.
 */
using Belranor.AirSuite.Service.Audits.AirEndPowerCalculators.Interfaces;
using Belranor.AirSuite.Service.Audits.Compressors;

namespace Belranor.AirSuite.Service.Audits.AirEndPowerCalculators
{
    public class PowerCalculatorFactory : IPowerCalculatorFactory
    {
        public IPowerCalculator GetCalculator(NonCentrifugalCompressor compressor)
        {
            if (compressor.PowerReadingIncludesFanAuxPower)
            {
                return new PackagePowerReadingCalculator(compressor);
            }

            return new AirendPowerReadingCalculator(compressor);
        }
    }
}
