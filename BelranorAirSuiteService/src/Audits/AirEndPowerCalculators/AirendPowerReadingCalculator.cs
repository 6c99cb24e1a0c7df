/*
 * Handles a power reading taken at the main motor alone. It turns the reading into airend
 * horsepower, and into package kilowatts that add the fan and auxiliary load.
 */
using Belranor.AirSuite.Core.Units.Power;
using Belranor.AirSuite.Service.Audits.AirEndPowerCalculators.Interfaces;
using Belranor.AirSuite.Service.Audits.Compressors;

namespace Belranor.AirSuite.Service.Audits.AirEndPowerCalculators
{
    public class AirendPowerReadingCalculator : IAirendPowerReadingCalculator, IPowerCalculator
    {
        private readonly NonCentrifugalCompressor _compressor;

        public AirendPowerReadingCalculator(NonCentrifugalCompressor compressor)
        {
            _compressor = compressor;
        }

        public IPower CalculateMeasuredAirendPower(IPower measuredPower)
        {
            // Example: a 100 hp reading with MainMotorEfficiency 0.9 gives 90 hp at the airend.
            return new PowerHp(measuredPower.GetValueAsHorsePower() * _compressor.MainMotorEfficiency);
        }

        public decimal CalculatePackageKiloWatts(IPower measuredPower)
        {
            // Division binds first, so a 75 kW reading with 3.6 kW fan power and fan efficiency
            // 0.9 gives 75 + 4 = 79 kW.
            return measuredPower.GetValueAsKiloWatts() + _compressor.FanAuxPower.GetValueAsKiloWatts() / _compressor.FanMotorEfficiency;
        }
    }
}
