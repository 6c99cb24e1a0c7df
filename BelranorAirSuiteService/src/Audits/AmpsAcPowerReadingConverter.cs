/*
 * Converts a current reading in amps into kilowatts, using the volts and power factor fixed at
 * construction.
 */
namespace Belranor.AirSuite.Service.Audits
{
    public class AmpsAcPowerReadingConverter : IAmpsAcPowerReadingConverter
    {
        private readonly decimal _volts;
        private readonly decimal _powerFactor;

        public AmpsAcPowerReadingConverter(decimal volts, decimal powerFactor)
        {
            _volts = volts;
            _powerFactor = powerFactor;
        }

        public Core.Units.Power.IPower CalculatePower(decimal channelReading)
        {
            // For 10 A at 480 V with a factor of 0.9, the result is 10 × 480 × 0.9 × 1.73 / 1000 =
            // 7.4736 kW.
            var kw = channelReading * _volts * _powerFactor * 1.73m / 1000;

            return new Core.Units.Power.PowerKiloWatts
            {
                Value = kw
            };
        }
    }
}
