/*
 * Computes the maximum standard flow for a list of core system compressors under the given audit
 * site conditions and returns it as a flow object.
 */
#region Usings

using System.Collections.Generic;
using Belranor.AirSuite.Core.SimulatorModels.SystemComparisons;
using Belranor.AirSuite.Core.Units.Flow;
using Belranor.AirSuite.Service.Audits.Sites;

#endregion

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Calculators.SystemStandardFlows
{
    public interface ISystemStandardFlowCalculator
    {
        IFlow CalculateStandardMaxFlow(IList<SystemCompressor> compressors, SiteConditions siteConditions);
    }
}
