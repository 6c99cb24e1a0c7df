/*
 * Computes one load percent for a target flow against compressors that it sees only through their
 * rated flows.
 */
#region Usings

using System.Collections.Generic;
using Belranor.AirSuite.Core.Units.Flow;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Compressors.Interfaces;

#endregion

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Sequencing
{
    public interface ILoadPercentCalculator
    {
        decimal CalculateLoadPercent(IFlow targetFlow, IEnumerable<ICompressorRatedFlow> compressors);
    }
}
