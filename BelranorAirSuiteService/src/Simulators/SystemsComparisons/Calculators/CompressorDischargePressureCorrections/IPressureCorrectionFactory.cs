/*
 * Selects a discharge-pressure correction from a capacity-exceeded flag, the system capacity, the
 * required actual flow and the ambient pressure, and also offers ClearCorrection.
 */
namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Calculators.CompressorDischargePressureCorrections
{
    public interface IPressureCorrectionFactory
    {
        void ClearCorrection();
        IDischargePressureCorrection GetPressureCorrectionCalculator(bool systemCapacityExceeded, decimal systemCapacity, decimal requiredAcfm, decimal ambientPressure);
    }
}
