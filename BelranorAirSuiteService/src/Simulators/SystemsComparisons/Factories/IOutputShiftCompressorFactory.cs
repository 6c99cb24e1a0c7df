/*
 * Forms the last step of the per-shift compressor chain: it combines a shift, a distributed-flow
 * compressor, the site and the utility into a core OutputShiftCompressor. The site and utility are
 * passed in on each call rather than read from the compressor.
 */
#region Usings

using Belranor.AirSuite.Core.Simulators.SystemComparisons.Output;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Compressors;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.Shifts;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.Sites;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.Utilities;

#endregion

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Factories
{
    public interface IOutputShiftCompressorFactory
    {
        OutputShiftCompressor GetCompressor(ISystemShiftInput shift, DistributedFlowShiftCompressor compressor, ISystemSiteInput site, ISystemUtilityInput utility);
    }
}
