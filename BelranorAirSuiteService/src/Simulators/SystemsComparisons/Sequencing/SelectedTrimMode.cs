using Belranor.AirSuite.Core.Units.Flow;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Compressors;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Compressors.Interfaces;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Factories;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.SequenceModes;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Sequencing
{
    public class SelectedTrimMode : ISequencingModeInput
    {
        private readonly IList<MachineOrderAssignment>      _orders;
        private readonly ICompressorRatedFlow               _trimMachine;
        private readonly ISelectedTrimCalculator            _calculator;
        private readonly IDistributedFlowShiftCompressorFactory _compressorFactory;

        public SelectedTrimMode(
            IList<MachineOrderAssignment> orders,
            ICompressorRatedFlow trimMachine,
            ISelectedTrimCalculator calculator,
            IDistributedFlowShiftCompressorFactory compressorFactory)
        {
            _orders             = orders;
            _trimMachine        = trimMachine;
            _calculator         = calculator;
            _compressorFactory  = compressorFactory;
        }

        public IEnumerable<DistributedFlowShiftCompressor> DistributeFlow(
            IFlow systemShiftRequiredFlow,
            IEnumerable<CorrectedShiftCompressor> compressors)
        {
            // ToDictionary throws on duplicate compressor Ids. Each order Id and the trim Id must
            // have a matching compressor, or the lookup throws.
            var compressorLookup    = compressors.ToDictionary(x => x.Id, y => y);
            // The trim is excluded from the base list before distribution. The base compressors
            // are then sorted by each CorrectedShiftCompressor's own Index property.
            var orderedCompressors  =
                (from order in _orders
                where order.Id != _trimMachine.Id
                select compressorLookup[order.Id]).OrderBy(x => x.Index).ToList();
            var computerResult      = _calculator.DistributeFlow(systemShiftRequiredFlow, orderedCompressors, _trimMachine);
            var trimCompressor      = compressorLookup[_trimMachine.Id];

            // Appending the trim last matches the order in which the calculator added entries to
            // Flows, since Zip pairs compressors and flows by position.
            orderedCompressors.Add(trimCompressor);
            if (computerResult.IsControlGap)
            {
                // A control-gap result uses the factory's control-gap variant for every
                // compressor, including those assigned zero flow.
                return orderedCompressors.Zip(computerResult.Flows.Values, (c, f) => _compressorFactory.GetCompressorWithControlGap(c, f)).ToList();
            }
            return orderedCompressors.Zip(computerResult.Flows.Values, (c, f) => _compressorFactory.GetCompressor(c, f)).ToList();
        }
    }
}
