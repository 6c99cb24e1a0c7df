/*
 * A system comparison holding a lifecycle length and its simulated systems. Copy makes a new
 * comparison in which each system is copied.
 */
using Belranor.AirSuite.Core.SimulatorModels.SystemComparisons;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Belranor.AirSuite.Core.Simulators.SystemComparisons
{
    public class SimulatorSystemComparison : ChildEntity
    {
        public SimulatorSystemComparison()
        {
            // New comparisons start with lifecycle years unset and an empty, non-null systems
            // list.
            LifeCycleYears = DefaultDecimal.UnsetValue;
            Systems = new List<SimulatorSystem>();
        }

        public decimal LifeCycleYears { get; set; }

        public virtual ICollection<SimulatorSystem> Systems { get; set; }

        /// <summary>
        /// The copy's own Id is set to simulatorId, while DateCreated is carried over.
        /// </summary>
        public SimulatorSystemComparison Copy(Guid simulatorId)
        {
            return new SimulatorSystemComparison
            {
                Id = simulatorId,
                LifeCycleYears = LifeCycleYears,
                DateCreated = DateCreated,
                Systems = Systems.Select(x => x.Copy()).ToList()
            };
        }
    }
}
