/*
 * Handles readings that already include the fan and auxiliary load. The fan share is removed
 * before motor efficiency is applied, and the reading itself is the package power.
 */
using Belranor.AirSuite.Core.Units.Power;
using Belranor.AirSuite.Service.Audits.AirEndPowerCalculators.Interfaces;
using Belranor.AirSuite.Service.Audits.Compressors;

namespace Belranor.AirSuite.Service.Audits.AirEndPowerCalculators
{
    public class PackagePowerReadingCalculator : IPackagePowerReadingCalculator, IPowerCalculator
    {
        private readonly NonCentrifugalCompressor _compressor;

        public PackagePowerReadingCalculator(NonCentrifugalCompressor compressor)
        {
            _compressor = compressor;
        }

        public IPower CalculateMeasuredAirendPower(IPower measuredPower)
        {
            // Example: 100 hp measured, 5 hp fan power at fan efficiency 0.8 and motor efficiency
            // 0.9 gives (100 - 6.25) × 0.9 = 84.375 hp.
            return new PowerHp((measuredPower.GetValueAsHorsePower() - _compressor.FanAuxPower.GetValueAsHorsePower()/ _compressor.FanMotorEfficiency) * _compressor.MainMotorEfficiency);
        }

        public decimal CalculatePackageKiloWatts(IPower measuredPower)
        {
            return measuredPower.GetValueAsKiloWatts();
        }
    }
}
