namespace Belranor.AirSuite.Service.Audits.AirEndPowerCalculators.Interfaces
{
    /// <summary>
    /// Power calculator for readings of the main motor only (fan and aux power not included).
    /// </summary>
    public interface IAirendPowerReadingCalculator : IPowerCalculator
    {
    }
}
