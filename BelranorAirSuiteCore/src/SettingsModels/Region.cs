namespace Belranor.AirSuite.Core.SettingsModels
{
    /// <summary>
    /// Lookup row of a world region; locations belong to a region.
    /// </summary>
    public class Region : LookupEntity
    {
        public string Name { get; set; }
    }
}
