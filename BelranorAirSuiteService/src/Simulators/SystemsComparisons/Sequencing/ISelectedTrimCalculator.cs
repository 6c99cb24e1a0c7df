/*
 * Declares a contract that distributes a target flow over a list of machine-order compressors plus
 * one selected trim compressor, returning the outcome as a SelectedTrimFlowDistribution.
 */
using System.Collections.Generic;
using Belranor.AirSuite.Core.Units.Flow;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Compressors;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Compressors.Interfaces;

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Sequencing
{
    public interface ISelectedTrimCalculator
    {
        SelectedTrimFlowDistribution DistributeFlow(
            IFlow targetFlow,
            IList<CorrectedShiftCompressor> machineOrderCompressors,
            ICompressorRatedFlow selectedTrimCompressor);
    }
}
