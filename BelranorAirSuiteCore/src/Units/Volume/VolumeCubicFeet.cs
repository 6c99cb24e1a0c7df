namespace Belranor.AirSuite.Core.Units.Volume
{
    /// <summary>
    /// Cubic feet; a US gallon is 231 cubic inches.
    /// </summary>
    public class VolumeCubicFeet : VolumeBase
    {
        public VolumeCubicFeet() : this(DefaultDecimal.UnsetValue)
        {
        }

        public VolumeCubicFeet(decimal value) : base((int)Enums.Units.CubicFeet, "Cubic Feet", 231m / 1728m, value)
        {
        }
    }
}
