namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Calculators.CompressorDischargePressures
{
    /// <summary>
    /// Discharge pressure calculator for manually entered shift data.
    /// </summary>
    public interface IManualDischargePressureCalculator : IDischargePressureCalculator
    {
    }
}
