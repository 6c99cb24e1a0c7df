/*
 * Creates a blank, manually edited simulator system from the default utility and default site
 * providers. The caller chooses its index.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Belranor.AirSuite.Core;
using Belranor.AirSuite.Core.Interfaces;
using Belranor.AirSuite.Core.SimulatorModels.SystemComparisons;
using Belranor.AirSuite.Service.Projects;

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Systems
{
    /// <summary>
    /// Service for <see cref="ICoreSystemFactory"/>
    /// </summary>
    public class CoreSystemFactory : ICoreSystemFactory
    {
        private readonly IDefaultUtilityProvider _defaultUtilityProvider;
        private readonly IDefaultSiteProvider _defaultSiteProvider;

        public CoreSystemFactory(IDefaultUtilityProvider defaultUtilityProvider, IDefaultSiteProvider defaultSiteProvider)
        {
            _defaultUtilityProvider = defaultUtilityProvider;
            _defaultSiteProvider = defaultSiteProvider;
        }

        /// <inheritdoc />
        public async Task<SimulatorSystem> GetManualSystemAsync(int index)
        {
            // The two provider calls are awaited one after the other, so the site is requested
            // only once the utility is available.
            var utility = await _defaultUtilityProvider.GetDefaultUtilityAsync();
            var site = await _defaultSiteProvider.GetDefaultSiteAsync();
            // The system starts unlocked, with empty name and description, no compressors and no
            // EEMs. Sequencing is "Machine Order" and the shift set is built with argument 5 and
            // does not use audit data.
            return new SimulatorSystem
            {
                Index = index,
                Name = string.Empty,
                Description = string.Empty,
                SystemVolume = DefaultDecimal.UnsetValue,
                Utility = new SystemUtility(utility),
                Site = new SystemSite(site),
                ShiftSet = new SystemShiftSet(5) { IsUsingAuditData = false },
                Compressors = new List<SystemCompressor>(),
                EemCalculations = new List<Eem>(),
                SequencingMode = "Machine Order",
                IsOn = true,
                IsLockedAuditSystem = false
            };
        }
    }
}
