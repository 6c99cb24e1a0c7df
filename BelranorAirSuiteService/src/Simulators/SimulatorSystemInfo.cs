/*
 * Carries system-wide settings into the power-set calculation: pressures, MaxAcfm and the flow
 * step, plus AverageFlow, PowerCost and AnnualHours, which are read only when IncludeAnnualCost is
 * set. RoundAcfmInterval rounds flow points to whole numbers.
 */
using Belranor.AirSuite.Core.Units.Pressure;
using Belranor.AirSuite.Core.Units.Volume;

namespace Belranor.AirSuite.Service.Simulators
{
    public class SimulatorSystemInfo
    {
        public IPressure LoadPressure { get; set; }
        public IPressure UnloadPressure { get; set; }
        public IVolume SystemVolume { get; set; }
        public decimal AnnualHours { get; set; }
        public decimal AverageFlow { get; set; }
        public decimal PowerCost { get; set; }
        public decimal MaxAcfm { get; set; }
        public decimal AcfmInterval { get; set; }
        public bool IncludeAnnualCost { get; set; }
        public bool RoundAcfmInterval { get; set; }
    }
}
