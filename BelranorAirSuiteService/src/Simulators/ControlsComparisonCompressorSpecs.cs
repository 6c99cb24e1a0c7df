using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Core.SimulatorModels.SystemComparisons;
using Belranor.AirSuite.Core.Units.Pressure;
using Belranor.AirSuite.Service.Models.Simulators;
using Belranor.AirSuite.Service.Utilities;

namespace Belranor.AirSuite.Service.Simulators
{
    /// <summary>
    /// Class ControlsComparisonCompressorSpecs.
    /// </summary>
    public class ControlsComparisonCompressorSpecs
    {
        /// <summary>
        /// Controls comparisons have no real motor data, so the package rating and both motor
        /// efficiencies are fixed at 100 and aux power at 0. This lets the full load power
        /// calculations run with no losses.
        /// </summary>
        public ControlsComparisonCompressorSpecs(ControlsComparison comparison)
        {
            NominalHp = comparison.NominalHp;
            RatedFullLoadCapacity = comparison.RatedFlow;
            RatedFullLoadPressure = comparison.RatedPressure;
            RatedPackage = 100;
            FanMotorEfficiency = 100;
            MainMotorEfficiency = 100;
            AuxPower = 0;
        }
        /// <summary>
        /// Gets or sets the nominal hp.
        /// </summary>
        /// <value>The nominal hp.</value>
        public decimal NominalHp { get; set; }

        /// <summary>
        /// Gets or sets the pressure.
        /// </summary>
        /// <value>The pressure.</value>
        public decimal RatedFullLoadPressure { get; set; }

        /// <summary>
        /// Gets or sets the flow.
        /// </summary>
        /// <value>The flow.</value>
        public decimal RatedFullLoadCapacity { get; set; }

        /// <summary>
        /// Gets or sets the rated package.
        /// </summary>
        /// <value>The rated package.</value>
        public decimal RatedPackage { get; set; }

        /// <summary>
        /// Gets or sets the fan motor efficiency.
        /// </summary>
        /// <value>The fan motor efficiency.</value>
        public decimal FanMotorEfficiency { get; set; }

        /// <summary>
        /// Gets or sets the main motor efficiency.
        /// </summary>
        /// <value>The main motor efficiency.</value>
        public decimal MainMotorEfficiency { get; set; }

        /// <summary>
        /// Gets or sets the aux power.
        /// </summary>
        /// <value>The aux power.</value>
        public decimal AuxPower { get; set; }
    }
}
