/*
 * Declares a contract that takes a target flow and an ordered sequence of compressor rated flows
 * and returns a list of flows.
 */
using System.Collections.Generic;
using Belranor.AirSuite.Core.Units.Flow;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Compressors.Interfaces;

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Sequencing
{
    public interface IMachineOrderCalculator
    {
        List<IFlow> GetOrderedFlows(IFlow targetFlow, IEnumerable<ICompressorRatedFlow> orderedCompressors);
    }
}
