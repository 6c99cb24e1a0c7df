/*
 * Load-share sequencing runs every compressor at the same load fraction. The fraction is computed
 * once from the target flow and the group's total rated flow, and the factory then builds one
 * distributed compressor per input compressor.
 */
using System.Collections.Generic;
using System.Linq;
using Belranor.AirSuite.Core.Units.Flow;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Compressors;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.SequenceModes;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Factories;

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Sequencing
{
    public class LoadShareMode : ISequencingModeInput
    {
        private readonly ILoadPercentCalculator _calculator;
        private readonly IDistributedFlowShiftCompressorFactory _factory;
        public LoadShareMode(IDistributedFlowShiftCompressorFactory factory, ILoadPercentCalculator calculator)
        {
            _factory        = factory;
            _calculator     = calculator;
        }

        public IEnumerable<DistributedFlowShiftCompressor> DistributeFlow(IFlow targetFlow, IEnumerable<CorrectedShiftCompressor> compressors)
        {
            var loadPercent = _calculator.CalculateLoadPercent(targetFlow, compressors);
            // The input sequence is enumerated twice, once for the capacity sum and once here.
            // ToList runs every factory call before returning. At 0.75, each compressor gets 75%
            // load whatever its size.
            return compressors.Select(x => _factory.GetCompressor(x, loadPercent)).ToList();
        }
    }
}
