namespace Belranor.AirSuite.Core.SettingsModels
{
    /// <summary>
    /// Lookup row of a kind of unit: distance, flow, power, temperature, volume, pressure or
    /// money.
    /// </summary>
    public class UnitType : LookupEntity
    {
        public string Name { get; set; }
    }
}
