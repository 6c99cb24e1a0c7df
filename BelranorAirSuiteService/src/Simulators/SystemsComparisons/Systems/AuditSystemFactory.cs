/*
 * Builds a simulator system from the first project's air audit and reports whether that audit can
 * be used. Both methods read `_container.Project.First()`, so they look only at the first project.
 * Callers can check `IsAuditSystemAvailable` before calling `GetAuditSystem`, because
 * `GetAuditSystem` reads `AirAudit` with no null check.
 */
using System.Collections.Generic;
using System.Linq;
using Belranor.AirSuite.Core;
using Belranor.AirSuite.Core.SimulatorModels.SystemComparisons;
using Belranor.AirSuite.Service.Services.Interfaces;

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Systems
{
    /// <inheritdoc />
    public class AuditSystemFactory : IAuditSystemFactory
    {
        private readonly IProjectContainer _container;

        public AuditSystemFactory(IProjectContainer container)
        {
            _container = container;
        }

        /// <inheritdoc />
        public bool IsAuditSystemAvailable()
        { 
            // This is false when the first project is null, and otherwise takes the audit's own
            // reporting-validity flag.
            return _container.Project.First()?.AirAudit.IsAuditValidForReporting ?? false;
        }

        /// <inheritdoc />
        public SimulatorSystem GetAuditSystem()
        {
            var airAudit = _container.Project.First().AirAudit;
            // The result is locked and fixed at index 0. It starts with no shifts and flags that
            // shift data comes from the audit. Each audit compressor is wrapped in a new
            // `SystemCompressor`.
            var system = new SimulatorSystem
            {
                Index = 0,
                Name = "Audit System",
                Description = "Imported from audit",
                SystemVolume = DefaultDecimal.UnsetValue,
                Utility = new SystemUtility(airAudit.Utility),
                Site = new SystemSite(airAudit.Site),
                ShiftSet = new SystemShiftSet
                {
                    IsUsingAuditData = true,
                    Shifts = new List<SystemShift>()
                },
                Compressors = airAudit.Compressors.Select(x => new SystemCompressor(x)).ToList(),
                EemCalculations = new List<Eem>(),
                SequencingMode = string.Empty,
                IsOn = true,
                IsLockedAuditSystem = true
            };
            // Compressors are renumbered by list position, so three audit compressors get indexes
            // 0, 1 and 2.
            var counter = 0;
            foreach (var systemCompressor in system.Compressors)
            {
                systemCompressor.Index = counter;
                counter++;
            }
            return system;
        }
    }
}
