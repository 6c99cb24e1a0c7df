/*
 * Turns a compressor's share of one shift into an output record. Power comes from the assigned
 * flow measured against corrected capacity, at the corrected discharge pressure and the site
 * conditions. Annual cost then comes from that power, the utility's base rate and the shift's
 * annual hours. The assigned flow is reported in acfm and, through the site, in scfm. The
 * corrected rated flow and discharge pressure are reported as well. The three calculators are
 * injected and kept for the life of the factory.
 */
using Belranor.AirSuite.Core.Simulators.SystemComparisons.Output;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Calculators.CompressorAnnualCosts;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Calculators.CompressorPowers;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Compressors;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.Shifts;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.Sites;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.Utilities;
using Belranor.AirSuite.Service.Units;

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Factories
{
    public class OutputShiftCompressorFactory : IOutputShiftCompressorFactory
    {
        private readonly IAnnualCostCalculator _annualCostCalculator;
        private readonly IPowerCalculator _powerCalculator;
        private readonly IScfmFromAcfmConverter _scfmFromAcfmConverter;

        public OutputShiftCompressorFactory(IAnnualCostCalculator annualCostCalculator, IPowerCalculator powerCalculator, IScfmFromAcfmConverter scfmFromAcfmConverter)
        {
            _annualCostCalculator = annualCostCalculator;
            _powerCalculator = powerCalculator;
            _scfmFromAcfmConverter = scfmFromAcfmConverter;
        }

        public OutputShiftCompressor GetCompressor(ISystemShiftInput shift, DistributedFlowShiftCompressor compressor, ISystemSiteInput site, ISystemUtilityInput utility)
        {
            // Power is computed before cost because the cost calculator takes it as input.
            var power = _powerCalculator.Calculate(compressor.DistributedFlow, compressor.CorrectedRatedFlow, compressor.CorrectedDischargePressure, compressor, site);
            var cost = _annualCostCalculator.Calculate(power, utility.BaseRate, shift.AnnualHours);
            var acfm = compressor.DistributedFlow.GetValueAsAcfm();
            var scfm = _scfmFromAcfmConverter.Convert(acfm, site);

            var compressorDischargePressureStandard = compressor.CorrectedDischargePressure.GetValueAsStandard();
            // The rated flow reported is the corrected flow, not the compressor's nameplate
            // rating.
            var ratedFlowAcfm = compressor.CorrectedRatedFlow.GetValueAsAcfm();
            // The load is taken as a fraction of corrected capacity: 30 acfm of 120 gives 0.25. A
            // compressor counts as online only when this is above zero. A zero corrected rated
            // flow throws DivideByZeroException.
            var percentCapacity = acfm / compressor.CorrectedRatedFlow.GetValueAsAcfm();
            var isOnline = percentCapacity > 0;

            return new OutputShiftCompressor(power, cost, compressor.Name, compressor.Index, acfm, scfm, compressorDischargePressureStandard, ratedFlowAcfm, percentCapacity, isOnline);
        }
    }
}
