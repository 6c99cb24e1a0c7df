namespace Belranor.AirSuite.Core.Units.Power
{
    /// <summary>
    /// The standard power unit is horsepower.
    /// </summary>
    public abstract class PowerBase : ScaledUnit, IPower
    {
        /// <summary>
        /// The factor used across the calculators and reports.
        /// </summary>
        protected const decimal KiloWattsPerHorsePower = 0.746m;

        protected PowerBase(int unitId, string unitDisplayName, decimal unitsPerHorsePower, decimal value)
            : base(unitId, unitDisplayName, unitsPerHorsePower, value)
        {
        }

        public IPower Copy()
        {
            return (IPower)MemberwiseClone();
        }

        public decimal GetValueAsHorsePower()
        {
            return GetValueAsStandard();
        }

        public decimal GetValueAsKiloWatts()
        {
            return GetValueAs(KiloWattsPerHorsePower);
        }
    }
}
