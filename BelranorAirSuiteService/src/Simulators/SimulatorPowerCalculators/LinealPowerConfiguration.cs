/*
 * Holds one percent-capacity band: its bounds, lineal slope and offset, and the name of the
 * algorithm that evaluates it.
 */
namespace Belranor.AirSuite.Service.Simulators.SimulatorPowerCalculators
{
    public class LinealPowerConfiguration
    {
        public decimal PercentCapMin { get; set; }
        public decimal PercentCapMax { get; set; }
        public decimal Slope { get; set; }
        public decimal Offset { get; set; }
        public string Algo { get; set; }
    }
}
