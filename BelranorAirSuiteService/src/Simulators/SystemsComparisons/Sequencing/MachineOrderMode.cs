/*
 * Machine-order sequencing sorts assignments by position, maps each to its compressor by Id, and
 * lets the calculator fill them in that order. The assigned flows are then paired back with the
 * compressors through the factory.
 */
using Belranor.AirSuite.Core.Units.Flow;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Compressors;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Factories;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.SequenceModes;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Sequencing
{
    public class MachineOrderMode : ISequencingModeInput
    {
        private readonly IEnumerable<MachineOrderAssignment> _orders;        
        private readonly IMachineOrderCalculator            _calculator;
        private readonly IDistributedFlowShiftCompressorFactory _compressorFactory;
        public MachineOrderMode(
            IList<MachineOrderAssignment>       orders,
            IDistributedFlowShiftCompressorFactory compressorFactory,
            IMachineOrderCalculator             calculator)
        {
            _compressorFactory  = compressorFactory;
            _calculator         = calculator;
            // OrderBy is deferred, so the sort reruns over the given list on every DistributeFlow
            // call and reflects later changes to that list.
            _orders             = orders.OrderBy(x => x.Index);
        }

        public IEnumerable<DistributedFlowShiftCompressor> DistributeFlow(
            IFlow targetFlow,
            IEnumerable<CorrectedShiftCompressor> compressors)
        {
            // ToDictionary throws on duplicate compressor Ids.
            var compressorLookup        = compressors.ToDictionary(x => x.Id, y => y);
            // An order Id with no matching compressor throws KeyNotFoundException. Compressors
            // without an order entry are dropped from the result.
            var shiftOrderedCompressors = (from order in _orders
                                          select compressorLookup[order.Id]).ToList();
            var assignedFlows           = _calculator.GetOrderedFlows(targetFlow, shiftOrderedCompressors);
            // Zip pairs by position, which holds because GetOrderedFlows returns one flow per
            // compressor in the same order. The result is lazy, so factory calls run only when it
            // is enumerated.
            return shiftOrderedCompressors.Zip(assignedFlows, (c, f) => _compressorFactory.GetCompressor(c, f));
        }
    }
}
