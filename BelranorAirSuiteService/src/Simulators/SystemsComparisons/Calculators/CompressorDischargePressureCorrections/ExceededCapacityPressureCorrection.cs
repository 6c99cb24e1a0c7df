/*
 * Lowers the discharge pressure in proportion to the system capacity divided by the required flow.
 * The gauge pressure is made absolute by adding the ambient pressure, scaled, and then made gauge
 * again. A required flow of zero makes the decimal division throw.
 */
using Belranor.AirSuite.Core.Units.Pressure;

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Calculators.CompressorDischargePressureCorrections
{
    public class ExceededCapacityPressureCorrection : IExceededCapacityPressureCorrection
    {
        private readonly decimal _systemCapacity;
        private readonly decimal _requiredAcfm;
        private readonly decimal _ambientPressure;

        public ExceededCapacityPressureCorrection(decimal systemCapacity, decimal requiredAcfm, decimal ambientPressure)
        {
            _systemCapacity = systemCapacity;
            _requiredAcfm = requiredAcfm;
            _ambientPressure = ambientPressure;
        }

        public IPressure Calculate(IPressure dischargePressure)
        {
            var dischargePressureValue = dischargePressure.GetValueAsStandard() + _ambientPressure;
            // Example: capacity 900, required 1000, ambient 14.7, discharge 100 gives 114.7 × 0.9
            // − 14.7 ≈ 88.53 psi.
            return new PressurePoundsPerSquareInch((_systemCapacity / _requiredAcfm) * dischargePressureValue - _ambientPressure);
        }
    }
}
