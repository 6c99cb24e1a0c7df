/*
 * Splits a target flow across a list of corrected shift compressors and returns the flows keyed by
 * compressor Guid.
 */
using System;
using System.Collections.Generic;
using Belranor.AirSuite.Core.Units.Flow;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Compressors;

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Sequencing
{
    public interface ICustomModeCalculator
    {
        IDictionary<Guid, IFlow> DistributeFlow(IFlow targetFlow, IList<CorrectedShiftCompressor> compressors);
    }
}
