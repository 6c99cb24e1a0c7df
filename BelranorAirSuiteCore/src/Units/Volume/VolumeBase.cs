namespace Belranor.AirSuite.Core.Units.Volume
{
    /// <summary>
    /// The standard volume unit is the US gallon.
    /// </summary>
    public abstract class VolumeBase : ScaledUnit, IVolume
    {
        protected VolumeBase(int unitId, string unitDisplayName, decimal unitsPerGallon, decimal value)
            : base(unitId, unitDisplayName, unitsPerGallon, value)
        {
        }

        public IVolume Copy()
        {
            return (IVolume)MemberwiseClone();
        }
    }
}
