namespace Belranor.AirSuite.Service.Audits
{
    /// <summary>
    /// Passes a kilowatt channel reading through as power.
    /// </summary>
    public interface IKiloWattsPowerReadingConverter : IPowerReadingConverter
    {
    }
}
