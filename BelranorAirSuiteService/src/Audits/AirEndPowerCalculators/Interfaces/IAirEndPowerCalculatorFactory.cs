/*
 * Declares two linked contracts: a factory picks a power calculator for a given non-centrifugal
 * compressor, and that calculator turns one measured power into an air-end IPower and into a
 * package kilowatt decimal.
 */
using Belranor.AirSuite.Service.Audits.AirEndPowerCalculators.Interfaces;
using Belranor.AirSuite.Service.Audits.Compressors;
using Belranor.AirSuite.Core.Units.Power;
using Belranor.AirSuite.Service.Models;
using Belranor.AirSuite.Service.Audits.AirEndPowerCalculators;

namespace Belranor.AirSuite.Service.Audits.AirEndPowerCalculators.Interfaces
{
    public interface IPowerCalculator
    {
        IPower CalculateMeasuredAirendPower(IPower measuredPower);

        decimal CalculatePackageKiloWatts(IPower measuredPower);
    }

    public interface IPowerCalculatorFactory
    {
        IPowerCalculator GetCalculator(NonCentrifugalCompressor compressor);
    }
}
