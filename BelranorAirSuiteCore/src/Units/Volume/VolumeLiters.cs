namespace Belranor.AirSuite.Core.Units.Volume
{
    /// <summary>
    /// Litres; a US gallon is 3.785411784 L.
    /// </summary>
    public class VolumeLiters : VolumeBase
    {
        public VolumeLiters() : this(DefaultDecimal.UnsetValue)
        {
        }

        public VolumeLiters(decimal value) : base((int)Enums.Units.Liters, "Liters", 3.785411784m, value)
        {
        }
    }
}
