namespace Belranor.AirSuite.Core.CalculatorModels
{
    /// <summary>
    /// Lookup row pairing a whole temperature with its saturated vapour pressure.
    /// </summary>
    public class LookupVaporPressure : LookupEntity
    {
        public int Temperature { get; set; }
        public decimal Pressure { get; set; }
    }
}
