/*
 * Turns a list of core system compressors into system compressor inputs, given one set of site
 * conditions and one storage volume for the whole list.
 */
#region Usings

using System.Collections.Generic;
using Belranor.AirSuite.Core.SimulatorModels.SystemComparisons;
using Belranor.AirSuite.Service.Audits.Sites;

#endregion

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.Compressors
{
    public interface ISystemCompressorInputFactory
    {
        IList<ISystemCompressorInput> GetCompressors(IList<SystemCompressor> coreSystemCompressors, SiteConditions siteConditions, decimal storageVolume);
    }
}
