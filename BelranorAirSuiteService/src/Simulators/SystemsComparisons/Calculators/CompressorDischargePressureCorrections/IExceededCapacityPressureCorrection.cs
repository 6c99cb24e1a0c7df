namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Calculators.CompressorDischargePressureCorrections
{
    /// <summary>
    /// Correction used when the system's capacity is exceeded.
    /// </summary>
    public interface IExceededCapacityPressureCorrection : IDischargePressureCorrection
    {
    }
}
