/*
 * Converts compressor air flow between standard and actual conditions and validates the inputs for
 * that conversion. Ambient atmospheric and saturated vapor pressures come from the injected
 * ambient pressure calculator. These pressures, the inlet filter drop and the ambient temperature
 * then feed CalculateActualFlow or its exact inverse, CalculateStandardFlow. InitializeAsync only
 * passes initialization on to the vapor pressure lookup service.
 */
using System;
using System.Threading.Tasks;
using Belranor.AirSuite.Core;
using Belranor.AirSuite.Core.Units.Distance;
using Belranor.AirSuite.Core.Units.Flow;
using Belranor.AirSuite.Core.Units.Pressure;
using Belranor.AirSuite.Core.Units.Temperature;
using Belranor.AirSuite.Service.Services.Interfaces;

namespace Belranor.AirSuite.Service.Services.Calculators
{
    public class StandardActualFlowHelper : IStandardActualFlowHelper
    {
        private readonly ILookupVaporPressureService _vaporPressureService;
        private readonly IAmbientPressureCalculator _ambientPressureCalculator;

        public StandardActualFlowHelper(ILookupVaporPressureService vaporPressureService, IAmbientPressureCalculator ambientPressureCalculator)
        {
            _vaporPressureService = vaporPressureService;
            _ambientPressureCalculator = ambientPressureCalculator;
        }

        public async Task InitializeAsync()
        {
            await _vaporPressureService.InitializeAsync();
        }

        public decimal CalculateOutputAmbientSaturatedVaporPressure(ITemperature ambientTemperature, decimal ambientRelativeHumidity)
        {
            return _ambientPressureCalculator.CalculateAmbientSaturatedVaporPressure(ambientTemperature, ambientRelativeHumidity);
        }

        public decimal CalculateAmbientAtmosphericPressure(IDistance elevation)
        {
            return _ambientPressureCalculator.CalculateAmbientAtmosphericPressure(elevation);
        }

        public decimal CalculateInletFilterPressureDrop(IPressure inletFilterPressureDrop)
        {
            // Converts a pressure in inches of water to psi by dividing by 27.68. Example: 13.84
            // inches gives 0.5.
            return inletFilterPressureDrop.GetValueAsInchesOfWater() / 27.68m;
        }

        public IFlow CalculateActualFlow(
            IFlow requiredStandardFlow,
            IPressure ambientSaturatedVaporPressure,
            IPressure ambientAtmosphericPressure,
            IPressure inletFilterPressureDrop,
            ITemperature ambientTemperature)
        {
            // Actual flow = standard flow × (standard pressure − DryAirRh × vapor pressure) /
            // (ambient pressure − filter drop − vapor pressure) × (T + 460) / (standard T + 460).
            // Lower ambient pressure or higher temperature therefore raises the actual flow. The
            // input is read as scfm whatever unit it carries, and the denominator is zero if the
            // filter drop and vapor pressure use up all of the ambient pressure.
            var requiredActualFlow = requiredStandardFlow.GetValueAsScfm() *
                (Standards.StandardAtmosphericPressure - Standards.DryAirRh * ambientSaturatedVaporPressure.GetValueAsStandard()) /
                (ambientAtmosphericPressure.GetValueAsStandard() - inletFilterPressureDrop.GetValueAsStandard() - ambientSaturatedVaporPressure.GetValueAsStandard()) *
                (ambientTemperature.GetValueAsStandard() + 460.0m) / (Standards.StandardTemperature + 460.0m);

            // The value is in acfm, so the result is always a FlowAcfm.
            return new FlowAcfm
            {
                Value = requiredActualFlow
            };
        }

        public IFlow CalculateStandardFlow(
            IFlow requiredActualFlow,
            IPressure ambientSaturatedVaporPressure,
            IPressure ambientAtmosphericPressure,
            IPressure inletFilterPressureDrop,
            ITemperature ambientTemperature)
        {
            // Each factor is the reciprocal of the one in CalculateActualFlow. Converting a flow
            // to actual and back with the same inputs therefore returns the original value, apart
            // from decimal rounding.
            var requiredStandardFlow = requiredActualFlow.GetValueAsAcfm() *
                (ambientAtmosphericPressure.GetValueAsStandard() - inletFilterPressureDrop.GetValueAsStandard() - ambientSaturatedVaporPressure.GetValueAsStandard()) /
                (Standards.StandardAtmosphericPressure - Standards.DryAirRh * ambientSaturatedVaporPressure.GetValueAsStandard()) *
                (Standards.StandardTemperature + 460.0m) / (ambientTemperature.GetValueAsStandard() + 460.0m);

            return new FlowScfm
            {
                Value = requiredStandardFlow
            };
        }

        /// <summary>
        /// The flow is checked on its raw Value in its own unit, while temperature, elevation and
        /// filter drop are converted to standard units before their checks.
        /// </summary>
        public bool IsValid(IFlow flow, ITemperature ambientTemperature, IDistance elevation, IPressure inletFilterPressureDrop, decimal ambientRelativeHumidity)
        {
            return RequiredStandardFlowIsValid(flow.Value) &&
                   AmbientTemperatureIsValid(ambientTemperature.GetValueAsStandard()) &&
                   ElevationIsValid(elevation.GetValueAsStandard()) &&
                   InletFilterPressureDropIsValid(inletFilterPressureDrop.GetValueAsStandard()) &&
                   AmbientRelativeHumidityIsValid(ambientRelativeHumidity);
        }

        private bool RequiredStandardFlowIsValid(decimal flow)
        {
            return flow > 0;
        }

        private bool AmbientTemperatureIsValid(decimal ambientTemperature)
        {
            // Inclusive range −94 to 212 in the temperature type's standard unit.
            return ambientTemperature >= -94 && ambientTemperature <= 212;
        }

        private bool ElevationIsValid(decimal elevation)
        {
            return elevation >= 0 && elevation <= 15000;
        }

        private bool InletFilterPressureDropIsValid(decimal inletFilterPressureDrop)
        {
            // Zero is allowed, unlike flow, power and pressure elsewhere, which must be positive.
            return inletFilterPressureDrop >= 0;
        }

        private bool AmbientRelativeHumidityIsValid(decimal ambientRelativeHumidity)
        {
            // Humidity is expected on a 0–100 percent scale, not as a 0–1 fraction.
            return ambientRelativeHumidity >= 0 && ambientRelativeHumidity <= 100;
        }
    }
}
