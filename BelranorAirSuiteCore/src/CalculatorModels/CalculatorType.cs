namespace Belranor.AirSuite.Core.CalculatorModels
{
    /// <summary>
    /// CalculatorType used to store the name of a CalculatorType.
    /// </summary>
    public class CalculatorType : LookupEntity
    {
        /// <summary>
        /// Display name of the lookup entry.
        /// </summary>
        public string Name { get; set; }
    }
}
