/*
 * Wraps a Simulator's SystemComparison record as an editable model holding the life-cycle years
 * and a list of systems. The parameterless constructor starts from new entities, while the other
 * copies values from an existing Simulator. GetSimulator writes the edits back into the same
 * entities, merges the system list, and sorts each compressor's measurements by Index before
 * returning the Simulator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Belranor.AirSuite.Core.Interfaces;
using Belranor.AirSuite.Core.Simulators.SystemComparisons;
using Belranor.AirSuite.Core.SimulatorModels;
using Belranor.AirSuite.Core.SimulatorModels.SystemComparisons;

namespace Belranor.AirSuite.Service.Models.Simulators
{
    public class SystemComparison : ISimulator
    {
        private readonly Simulator _simulator;
        private readonly SimulatorSystemComparison _currentVersion;

        public SystemComparison()
        {
            _simulator = new Simulator();

            Id = _simulator.Id;

            _currentVersion = new SimulatorSystemComparison();

            Name = "System Comparison";
            // Systems is a copied list; the entity's list changes only when GetSimulator merges it
            // back.
            Systems = _currentVersion.Systems.ToList();
        }

        public SystemComparison(Simulator simulator)
        {
            Id = simulator.Id;
            ProjectId = simulator.ProjectId;
            _simulator = simulator;
            Name = _simulator.Name;
            _currentVersion = _simulator.SystemComparison;

            LifeCycleYears = _currentVersion.LifeCycleYears;
            Systems = _currentVersion.Systems.ToList();
        }

        public Guid Id { get; private set; }
        public Guid ProjectId { get; }
        public string Header { get; private set; }
        public string Name { get; set; }
        public decimal LifeCycleYears { get; set; }
        public IList<SimulatorSystem> Systems { get; set; }
        public int ReportSectionConfigurationId => -1;

        /// <summary>
        /// Contains no await, so it completes synchronously after copying Name into Header.
        /// </summary>
        public async Task InitializeAsync()
        {
            Header = Name;
        }

        /// <summary>
        /// A null Systems list gives a null comparison, which counts as false, so validity needs at
        /// least one system.
        /// </summary>
        public bool IsValid()
        {
            return Systems?.Count > 0;
        }

        public Simulator GetSimulator()
        {
            _simulator.SimulatorTypeId = 3;
            _simulator.Name = Name;
            _currentVersion.LifeCycleYears = LifeCycleYears;

            // Adds systems missing from the entity's list, then removes ones no longer in Systems,
            // keeping the entity's list object; Systems must not be null here.
            var existingSystems = _currentVersion.Systems;
            Systems.ToList().ForEach(s =>
            {
                if (!existingSystems.Contains(s))
                    existingSystems.Add(s);
            });

            existingSystems.Where(s => !Systems.Contains(s)).ToList().ForEach(item => existingSystems.Remove(item));

            _simulator.SystemComparison = _currentVersion;

            foreach (var system in _simulator.SystemComparison.Systems)
            {
                foreach (var compressor in system.Compressors)
                {
                    // Compressors with no measurements are skipped. Others get a new list ordered
                    // by Index, so indexes 3, 1, 2 become 1, 2, 3.
                    if (!compressor.Measurements.Any())continue;
                   
                    compressor.Measurements = compressor.Measurements
                        .OrderBy(x => x.Index).ToList();
                }
            }
               

            return _simulator;
        }

        public IEnumerable<IReportSection> GenerateReportSections()
        {
            return new List<IReportSection>();
        }
    }
}
