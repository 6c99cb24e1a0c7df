/*
 * Turns a sequencing mode name into the matching sequencing mode object for a system comparison.
 * Machine Order and Selected Trim modes get an order list built from the compressors. Every mode
 * except Custom shares the injected compressor factory and gets the calculator that belongs to
 * that mode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Factories;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.Compressors;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Sequencing;

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.SequenceModes
{
    public class SequenceModeInputFactory : ISequenceModeInputFactory
    {
        private readonly IMachineOrderCalculator _machineOrderCalculator;
        private readonly ILoadPercentCalculator _loadPercentCalculator;
        private readonly IDistributedFlowShiftCompressorFactory _compressorFactory;
        private readonly ISelectedTrimCalculator _trimCalculator;

        public SequenceModeInputFactory(IMachineOrderCalculator machineOrderCalculator,
            IDistributedFlowShiftCompressorFactory compressorFactory,
            ILoadPercentCalculator loadPercentCalculator,
            ISelectedTrimCalculator trimCalculator)
        {
            _machineOrderCalculator = machineOrderCalculator;
            _compressorFactory = compressorFactory;
            _loadPercentCalculator = loadPercentCalculator;
            _trimCalculator = trimCalculator;
        }

        /// <summary>
        /// Compressor order follows the list as passed, with each entry pairing a compressor's Id
        /// and Index. The list is built before the mode is known, so a null compressor list fails
        /// even for Custom mode.
        /// </summary>
        public ISequencingModeInput GetSequenceMode(string sequenceMode, IList<ISystemCompressorInput> compressors)
        {
            var orders = compressors.Select(x => new MachineOrderAssignment(x.Id, x.Index)).ToList();

            // Matching is exact and case-sensitive. Null, or any other text such as "load share",
            // falls through to the ArgumentException.
            switch (sequenceMode)
            {
                case "Machine Order":
                    return new MachineOrderMode(orders, _compressorFactory, _machineOrderCalculator);

                case "Selected Trim":
                    // First throws InvalidOperationException if no compressor is flagged as trim.
                    // If several are flagged, the earliest in the list wins.
                    var trim = compressors.First(x => x.IsTrim);
                    return new SelectedTrimMode(orders, trim, _trimCalculator, _compressorFactory);

                case "Load Share":
                    return new LoadShareMode(_compressorFactory, _loadPercentCalculator);

                case "Custom":
                    return new CustomMode();

                default:
                    throw new ArgumentException("Invalid sequence mode");
            }
        }
    }
}
