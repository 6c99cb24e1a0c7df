namespace Belranor.AirSuite.Service.Audits.AirEndPowerCalculators.Interfaces
{
    /// <summary>
    /// Power calculator for readings that include fan and aux power.
    /// </summary>
    public interface IPackagePowerReadingCalculator : IPowerCalculator
    {
    }
}
