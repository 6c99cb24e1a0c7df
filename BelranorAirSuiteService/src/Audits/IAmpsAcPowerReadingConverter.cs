namespace Belranor.AirSuite.Service.Audits
{
    /// <summary>
    /// Converts an Amps AC channel reading to kilowatts with the channel's volts and power factor.
    /// </summary>
    public interface IAmpsAcPowerReadingConverter : IPowerReadingConverter
    {
    }
}
