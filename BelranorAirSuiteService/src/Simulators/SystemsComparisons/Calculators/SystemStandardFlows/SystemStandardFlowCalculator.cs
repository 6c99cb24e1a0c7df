/*
 * Estimates the standard flow of a whole system at site conditions. The rated full-load capacities
 * of all compressors are summed and treated as actual flow in ACFM. The sum is converted through
 * the flow helper using the site's vapor pressure, atmospheric pressure and temperature. A zero
 * pressure is passed as the pressure argument. An empty compressor list sums to zero flow.
 */
using Belranor.AirSuite.Core.SimulatorModels.SystemComparisons;
using Belranor.AirSuite.Core.Units.Flow;
using Belranor.AirSuite.Core.Units.Pressure;
using Belranor.AirSuite.Service.Audits.Sites;
using Belranor.AirSuite.Service.Services.Calculators;
using System.Collections.Generic;
using System.Linq;

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Calculators.SystemStandardFlows
{
    public class SystemStandardFlowCalculator : ISystemStandardFlowCalculator
    {
        private readonly IStandardActualFlowHelper _flowCalculator;

        public SystemStandardFlowCalculator(IStandardActualFlowHelper flowCalculator)
        {
            _flowCalculator = flowCalculator;
        }

        public IFlow CalculateStandardMaxFlow(IList<SystemCompressor> compressors, SiteConditions siteConditions)
        {
            var ratedMaxFlow = compressors.Sum(x => x.CompressorSpecs.RatedFullLoadCapacity);
            var ratedPressure = new PressurePoundsPerSquareInch
            {
                Value = decimal.Zero
            };

            var ratedFlow = new FlowAcfm(ratedMaxFlow);
            var standardFlow = _flowCalculator.CalculateStandardFlow(ratedFlow, siteConditions.AmbientSaturatedVaporPressure,
                siteConditions.AmbientAtmosphericPressure, ratedPressure, siteConditions.AmbientTemperature);

            return standardFlow;
        }
    }
}
