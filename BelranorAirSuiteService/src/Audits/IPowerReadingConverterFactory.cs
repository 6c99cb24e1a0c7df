/*
 * Selects a power reading converter from the channel units, volts and power factor.
 */
namespace Belranor.AirSuite.Service.Audits
{
    public interface IPowerReadingConverterFactory
    {
        IPowerReadingConverter GetPowerReadingConverter(string units, decimal volts, decimal powerFactor);
    }
}
