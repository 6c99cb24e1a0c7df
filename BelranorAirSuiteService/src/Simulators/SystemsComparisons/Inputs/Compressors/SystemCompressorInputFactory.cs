/*
 * Turns the running compressors of a system into simulator compressor inputs. For each compressor
 * that is switched on, it asks two separate factories for a flow correction keyed by stage count
 * and rated full-load pressure. It then wraps the rated capacity, load pressure and unload
 * pressure in unit types and builds one input per compressor. Compressors that are off are
 * dropped, so the returned list can be shorter than the one passed in, or empty.
 */
using System.Collections.Generic;
using System.Linq;
using Belranor.AirSuite.Core.SimulatorModels.SystemComparisons;
using Belranor.AirSuite.Service.Audits.FlowCorrections.Interfaces;
using Belranor.AirSuite.Service.Audits.Sites;
using Belranor.AirSuite.Service.Services.Calculators;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Calculators.FlowCorrections.Interfaces;

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.Compressors
{
    public class SystemCompressorInputFactory : ISystemCompressorInputFactory
    {
        private readonly IFlowCorrectionFactory _flowCorrectionFactory;
        private readonly ISystemFlowCorrectionFactory _systemFlowCorrectionFactory;
        private readonly IStandardActualFlowHelper _flowCalculator;

        public SystemCompressorInputFactory(IFlowCorrectionFactory flowCorrectionFactory, ISystemFlowCorrectionFactory systemFlowCorrectionFactory, IStandardActualFlowHelper flowCalculator)
        {
            _flowCorrectionFactory = flowCorrectionFactory;
            _systemFlowCorrectionFactory = systemFlowCorrectionFactory;
            _flowCalculator = flowCalculator;
        }

        public IList<ISystemCompressorInput> GetCompressors(IList<SystemCompressor> compressors,
            SiteConditions siteConditions, decimal storageVolume)
        {
            var systemCompressors = new List<ISystemCompressorInput>();

            // Only compressors with IsOn set reach the simulation; an empty or all-off list yields
            // an empty result.
            foreach (var c in compressors.Where(x => x.IsOn))
            {
                //This is the rated flow scaled to ambient conditions
                var flowPressure = new Core.Units.Pressure.PressurePoundsPerSquareInch
                {
                    Value = 0
                };

                _flowCalculator.CalculateStandardFlow(
                    new Core.Units.Flow.FlowAcfm(c.CompressorSpecs.RatedFullLoadCapacity),
                    siteConditions.AmbientSaturatedVaporPressure,
                    siteConditions.AmbientAtmosphericPressure,
                    flowPressure,
                    siteConditions.AmbientTemperature);

                // Both corrections come from the same two keys, stages and rated full-load
                // pressure, but from different factories, and the input carries both.
                var flowCorrection = _flowCorrectionFactory.GetFlowCorrection(c.Stages, c.CompressorSpecs.RatedFullLoadPressure);
                var systemFlowCorrection = _systemFlowCorrectionFactory.GetFlowCorrection(c.Stages, c.CompressorSpecs.RatedFullLoadPressure);

                // Rated capacity is treated as a value already in acfm; no ambient conversion is
                // applied to this value.
                var ratedFullLoadCapacity = new Core.Units.Flow.FlowAcfm(c.CompressorSpecs.RatedFullLoadCapacity);
                var loadPressure = new Core.Units.Pressure.PressurePoundsPerSquareInch(c.LoadPressure);
                var unloadPressure = new Core.Units.Pressure.PressurePoundsPerSquareInch(c.UnloadPressure);
                // Site atmospheric pressure and storage volume are the same for every compressor
                // built in this call.
                var compressor = new SystemCompressorInput(c, ratedFullLoadCapacity, loadPressure, unloadPressure, flowCorrection, systemFlowCorrection, siteConditions.AmbientAtmosphericPressure, storageVolume);
                systemCompressors.Add(compressor);
            }

            return systemCompressors;
        }
    }
}
