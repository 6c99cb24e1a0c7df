/*
 * Base for distance units with the foot as the standard. Conversions go through ScaledUnit with a
 * units-per-foot factor.
 */
namespace Belranor.AirSuite.Core.Units.Distance
{
    /// <summary>
    /// The standard distance unit is the foot.
    /// </summary>
    public abstract class DistanceBase : ScaledUnit, IDistance
    {
        protected const decimal MetersPerFoot = 0.3048m;

        protected DistanceBase(int unitId, string unitDisplayName, decimal unitsPerFoot, decimal value)
            : base(unitId, unitDisplayName, unitsPerFoot, value)
        {
        }

        public IDistance Copy()
        {
            // This is a shallow copy: any reference fields are shared with the original.
            return (IDistance)MemberwiseClone();
        }

        public decimal GetValueAsMeters()
        {
            return GetValueAs(MetersPerFoot);
        }
    }
}
