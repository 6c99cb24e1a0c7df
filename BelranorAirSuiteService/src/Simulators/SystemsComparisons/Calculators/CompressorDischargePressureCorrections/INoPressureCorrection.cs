namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Calculators.CompressorDischargePressureCorrections
{
    /// <summary>
    /// Correction used when the system's capacity is not exceeded: the pressure passes through.
    /// </summary>
    public interface INoPressureCorrection : IDischargePressureCorrection
    {
    }
}
