namespace Belranor.AirSuite.Core.Units.Volume
{
    /// <summary>
    /// US gallons, the standard volume unit.
    /// </summary>
    public class VolumeGallons : VolumeBase
    {
        public VolumeGallons() : this(DefaultDecimal.UnsetValue)
        {
        }

        public VolumeGallons(decimal value) : base((int)Enums.Units.Gallons, "Gallons (US)", 1m, value)
        {
        }
    }
}
