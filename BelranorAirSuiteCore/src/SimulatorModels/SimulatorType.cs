namespace Belranor.AirSuite.Core.SimulatorModels
{
    /// <summary> SimulatorType used to store the name of a SimulatorType.
    /// </summary>
    public class SimulatorType : LookupEntity
    {
        /// <summary>
        /// Display name of the lookup entry.
        /// </summary>
        public string Name { get; set; }

    }
}
