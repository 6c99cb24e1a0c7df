/*
 * Chooses how raw power channel readings are converted. The unit "kw" in any letter case gives the
 * kilowatt converter and ignores volts and power factor. Any other unit string gets the amps AC
 * converter, which requires both volts and power factor to be set and otherwise throws
 * ArgumentException.
 */
using System;

namespace Belranor.AirSuite.Service.Audits
{
    public class PowerReadingConverterFactory : IPowerReadingConverterFactory
    {
        public IPowerReadingConverter GetPowerReadingConverter(string units,
            decimal volts, decimal powerFactor)
        {
            if (units.Equals("kw", StringComparison.InvariantCultureIgnoreCase))
            {
                return new KiloWattsPowerReadingConverter();
            }

            if (volts == Core.DefaultDecimal.UnsetValue || powerFactor == Core.DefaultDecimal.UnsetValue)
            {
                throw new ArgumentException("Volts and power factor are required if using Amps AC readings.");
            }

            return new AmpsAcPowerReadingConverter(volts, powerFactor);
        }
    }
}
