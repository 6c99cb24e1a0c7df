namespace Belranor.AirSuite.Reporting.Simulators.Tables
{
    /// <summary>
    /// One report row per control of a controls comparison, in control index order; the index is
    /// also its color index.
    /// </summary>
    public class ControlDetail
    {
        public int SortIndex { get; set; }
        public string Name { get; set; }
        public string CompressorType { get; set; }
        public string ControlType { get; set; }
        public decimal UnloadPowerPercent { get; set; }
        public decimal SystemVolume { get; set; }
        public decimal BlowDownCycleTime { get; set; }
        public string Color { get; set; }
        public int ColorIndex { get; set; }
    }
}
