/*
 * Holds a control comparison: the shared ratings (nominal hp, rated flow and pressure, load and
 * unload pressure), a list of controls and output summaries. Both lists are created on first read.
 * Copy duplicates the ratings and controls under a simulator id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Belranor.AirSuite.Core.ReportingModels;

namespace Belranor.AirSuite.Core.SimulatorModels
{
    /// <summary>
    /// SimulatorControlComparison used to store the SimulatorControlComparison settings.
    /// </summary>
    public class SimulatorControlComparison : ChildEntity
    {

        private ICollection<SimulatorControl> _controls;
        private ICollection<ControlComparisonOutputSummary> _outputs;

        #region Constructors
        public SimulatorControlComparison()
        {
            // All five ratings start at DefaultDecimal.UnsetValue until set.
            NominalHp = DefaultDecimal.UnsetValue;
            RatedFlow = DefaultDecimal.UnsetValue;
            RatedPressure = DefaultDecimal.UnsetValue;
            LoadPressure = DefaultDecimal.UnsetValue;
            UnloadPressure = DefaultDecimal.UnsetValue;
        }

        #endregion

        #region Properties
        public decimal NominalHp { get; set; }
        public decimal RatedFlow { get; set; }
        public decimal RatedPressure { get; set; }
        public decimal LoadPressure { get; set; }
        public decimal UnloadPressure { get; set; }
        public virtual ICollection<SimulatorControl> Controls
        {
            // Never returns null. A null list is replaced by a new empty List when read.
            get => _controls ?? (_controls = new List<SimulatorControl>());
            set => _controls = value;
        }
        public virtual ICollection<ControlComparisonOutputSummary> Outputs
        {
            get => _outputs ?? (_outputs = new List<ControlComparisonOutputSummary>());
            set => _outputs = value;
        }

        #endregion

        #region Methods
        /// <summary>
        /// Copy this instance of SimulatorControlComparison.
        /// </summary>
        /// <param name="simulatorId"></param>
        /// <returns></returns>
        public SimulatorControlComparison Copy(Guid simulatorId)
        {
            // The copy's Id equals simulatorId, and each control copy gets
            // SimulatorControlComparisonId = simulatorId, keeping parent and children on one key.
            // Through SimulatorControl.Copy(Guid), the controls also get new Ids and LineWidth 5.
            // Outputs are not copied, so the copy starts with none.
            return new SimulatorControlComparison
            {
                Id = simulatorId,
                NominalHp = NominalHp,
                RatedFlow = RatedFlow,
                RatedPressure = RatedPressure,
                LoadPressure = LoadPressure,
                UnloadPressure = UnloadPressure,
                DateCreated = DateCreated,
                Controls = Controls.Select(x => x.Copy(simulatorId)).ToList()
            };

        }


        #endregion

    }
}
