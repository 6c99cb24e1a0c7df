namespace Belranor.AirSuite.Core.Units.Volume
{
    /// <summary>
    /// Cubic metres; a US gallon is 0.003785411784 m³.
    /// </summary>
    public class VolumeCubicMeters : VolumeBase
    {
        public VolumeCubicMeters() : this(DefaultDecimal.UnsetValue)
        {
        }

        public VolumeCubicMeters(decimal value) : base((int)Enums.Units.CubicMeters, "M³", 0.003785411784m, value)
        {
        }
    }
}
