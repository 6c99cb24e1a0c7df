namespace Belranor.AirSuite.Core.Units.Pressure
{
    /// <summary>
    /// Gauge pressures have psi as their standard unit; the water-column pressures (inlet filter
    /// drop) have inches of water, which is how the calculators store them.
    /// </summary>
    public abstract class PressureBase : ScaledUnit, IPressure
    {
        /// <summary>
        /// The factor the calculators use to turn inches of water into psi.
        /// </summary>
        protected const decimal InchesOfWaterPerPsi = 27.68m;

        private readonly decimal _inchesOfWaterPerStandard;

        protected PressureBase(int unitId, string unitDisplayName, decimal unitsPerStandard, decimal inchesOfWaterPerStandard, decimal value)
            : base(unitId, unitDisplayName, unitsPerStandard, value)
        {
            _inchesOfWaterPerStandard = inchesOfWaterPerStandard;
        }

        public IPressure Copy()
        {
            return (IPressure)MemberwiseClone();
        }

        public decimal GetValueAsInchesOfWater()
        {
            return GetValueAs(_inchesOfWaterPerStandard);
        }
    }
}
