/*
 * Wraps a raw channel reading unchanged as a kilowatt power value, with no scaling or conversion.
 */
using Belranor.AirSuite.Core.Units.Power;

namespace Belranor.AirSuite.Service.Audits
{
    public class KiloWattsPowerReadingConverter : IKiloWattsPowerReadingConverter
    {
        public IPower CalculatePower(decimal channelReading)
        {
            return new PowerKiloWatts
            {
                Value = channelReading
            };
        }
    }
}
