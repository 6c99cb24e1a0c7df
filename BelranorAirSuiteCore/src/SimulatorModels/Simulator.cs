/*
 * Holds one simulation for a project, with its type, author notes and up to three optional
 * comparison parts. Copy builds a duplicate under another project. It draws one new Guid and hands
 * it to the Copy of each comparison that is present, so those parts are created for the new
 * simulator.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Belranor.AirSuite.Core.Simulators.SystemComparisons;

namespace Belranor.AirSuite.Core.SimulatorModels
{
    public class Simulator : BaseEntity
    {
        #region Properties
        public Guid ProjectId { get; set; }
        public int SimulatorTypeId { get; set; }
        public string Name { get; set; }
        public string PerformedBy { get; set; }
        public string Description { get; set; }
        public string Memo { get; set; }
        public virtual SimulatorControlComparison ControlComparison { get; set; }
        public virtual SimulatorBasicComparison BasicComparison { get; set; }
        public virtual SimulatorSystemComparison SystemComparison { get; set; }
        public virtual SimulatorType SimulatorType { get; set; }
        [Required] public DateTime DateModified { get; set; }
        #endregion

        #region Methods
        /// <summary>
        /// Copy this instance of simulator.
        /// </summary>
        /// <param name="projectId"></param>
        /// <returns></returns>
        public Simulator Copy(Guid projectId)
        {
            // The same new Guid becomes the copy's Id and is passed to every comparison's Copy.
            // SimulatorBasicComparison and SimulatorControlComparison use it as their own Id, so
            // those parts share the simulator's key. DateCreated and DateModified are copied, not
            // reset.
            var simId = Guid.NewGuid();
            return new Simulator
            {
                Id = simId,
                ProjectId = projectId,
                SimulatorTypeId = SimulatorTypeId,
                Name = Name,
                PerformedBy = PerformedBy,
                Description = Description,
                Memo = Memo,
                DateModified = DateModified,
                DateCreated = DateCreated,
                SystemComparison = SystemComparison?.Copy(simId),
                BasicComparison = BasicComparison?.Copy(simId),
                ControlComparison = ControlComparison?.Copy(simId)
            };
        }
        #endregion
    }
}
