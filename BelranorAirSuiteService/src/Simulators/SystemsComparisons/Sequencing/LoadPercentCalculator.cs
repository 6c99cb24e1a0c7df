/*
 * Turns a target flow into one shared load fraction for a group of compressors: target ACFM
 * divided by their combined rated ACFM, capped at 1.
 */
using System.Collections.Generic;
using System.Linq;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Compressors.Interfaces;
using Belranor.AirSuite.Core.Units.Flow;
using System;

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Sequencing
{
    public class LoadPercentCalculator : ILoadPercentCalculator
    {
        public decimal CalculateLoadPercent(IFlow targetFlow, IEnumerable<ICompressorRatedFlow> compressors)
        {
            var capacity = compressors.Sum(x => x.RatedFlow.GetValueAsAcfm());

            // For example, 300 over 200 + 200 gives 0.75, while 500 gives 1.25 and is capped to 1.
            // An empty group sums to 0, and decimal division by zero throws.
            return Math.Min(targetFlow.GetValueAsAcfm() / capacity, decimal.One);
        }

    }
}
