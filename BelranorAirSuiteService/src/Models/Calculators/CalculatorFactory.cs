/*
 * Turns either a stored calculator record or a bare calculator type into a ready ICalculator. The
 * type-based overload builds a fresh record and passes it to the record-based overload, so both go
 * through the same switch. That switch picks the concrete class by CalculatorTypeId and gives it
 * the record plus either the unit service and one flow or power helper, or the two lookup
 * services. Storage and ambient calculators are then awaited through their own InitializeAsync,
 * and the flow helper is initialized before the calculator is returned. The factory keeps no state
 * beyond its five injected services, which every call reuses.
 */
using Belranor.AirSuite.Service.Services.Calculators;
using Belranor.AirSuite.Service.Services.Interfaces;
using Belranor.AirSuite.Service.Services.Units;
using System;
using System.Threading.Tasks;
using Calculator = Belranor.AirSuite.Core.CalculatorModels.Calculator;

namespace Belranor.AirSuite.Service.Models.Calculators
{
    /// <summary>
    /// Maps a stored CalculatorTypeId to its concrete calculator, injecting only the services that
    /// type uses.
    /// </summary>
    public class CalculatorFactory : ICalculatorFactory
    {
        /// <summary>
        /// The vapor and elevation lookups reach only the storage and ambient calculators.
        /// </summary>
        private readonly ILookupVaporPressureService _vaporPressureService;
        private readonly ILookupElevationPressureService _elevationPressureService;
        /// <summary>
        /// The same helper instance goes to each of the four flow conversions built here, and it is
        /// initialized again on every call that matches a known type.
        /// </summary>
        private readonly IStandardActualFlowHelper _standardActualFlowHelper;
        /// <summary>
        /// Only the flow and power calculators receive the unit service; the storage and ambient
        /// ones are built without it.
        /// </summary>
        private readonly ICombinedUnitService _combinedUnitService;
        /// <summary>
        /// Only the rated and measured power corrections for altitude use this helper.
        /// </summary>
        private readonly IPowerCorrectionForAltitudeHelper _powerCorrectionForAltitudeHelper;

        /// <summary>
        /// Services are stored without null checks. A null service shows up only when a calculator
        /// uses it, or for the flow helper at the await near the end of InitializeAsync.
        /// </summary>
        public CalculatorFactory(ILookupVaporPressureService vaporPressureService, ILookupElevationPressureService elevationPressureService, IStandardActualFlowHelper standardActualFlowHelper, ICombinedUnitService combinedUnitService, IPowerCorrectionForAltitudeHelper powerCorrectionForAltitudeHelper)
        {
            _vaporPressureService = vaporPressureService;
            _elevationPressureService = elevationPressureService;
            _standardActualFlowHelper = standardActualFlowHelper;
            _combinedUnitService = combinedUnitService;
            _powerCorrectionForAltitudeHelper = powerCorrectionForAltitudeHelper;
        }

        public async Task<ICalculator> InitializeAsync(Calculator entity)
        {
            ICalculator calculator;

            // CalculatorTypeId is matched against the integer values of CalculatorTypes. Any enum
            // member or stored id without a case here falls to default.
            switch (entity.CalculatorTypeId)
            {
                case (int)CalculatorTypes.ScfmToAcfm:
                    calculator = new ScfmToAcfm(entity, _combinedUnitService, _standardActualFlowHelper);
                    break;

                case (int)CalculatorTypes.AcfmToScfm:
                    calculator = new AcfmToScfm(entity, _combinedUnitService, _standardActualFlowHelper);
                    break;

                case (int)CalculatorTypes.StandardToActual:
                    calculator = new StandardToActual(entity, _combinedUnitService, _standardActualFlowHelper);
                    break;

                case (int)CalculatorTypes.ActualToStandard:
                    calculator = new ActualToStandard(entity, _combinedUnitService, _standardActualFlowHelper);
                    break;

                case (int)CalculatorTypes.RatedPowerCorrectionAltitude:
                    calculator = new RatedPowerCorrectionAltitude(entity, _combinedUnitService, _powerCorrectionForAltitudeHelper);
                    break;

                case (int)CalculatorTypes.MeasuredPowerCorrectionAltitude:
                    calculator = new MeasuredPowerCorrectionAltitude(entity, _combinedUnitService, _powerCorrectionForAltitudeHelper);
                    break;

                case (int)CalculatorTypes.StorageSizingKnownVolumneCfm:
                    // Storage and ambient calculators take the lookup services first and the
                    // entity last, unlike the flow and power ones.
                    calculator = new StorageSizingKnownVolumeCfm(_vaporPressureService, _elevationPressureService, entity);
                    break;

                case (int)CalculatorTypes.StorageSizingKnownFlowCfm:
                    calculator = new StorageSizingKnownFlowCfm(_vaporPressureService, _elevationPressureService, entity);
                    break;

                case (int)CalculatorTypes.AmbientSaturatedVaporPressure:
                    calculator = new AmbientSaturatedVaporPressure(_vaporPressureService, _elevationPressureService, entity);
                    break;

                case (int)CalculatorTypes.AmbientAtmosphericPressure:
                    calculator = new AmbientAtmosphericPressure(_vaporPressureService, _elevationPressureService, entity);
                    break;

                case (int)CalculatorTypes.StorageSizingKnownVolume:
                    calculator = new StorageSizingKnownVolume(_vaporPressureService, _elevationPressureService, entity);
                    break;

                case (int)CalculatorTypes.StorageSizingKnownFlow:
                    calculator = new StorageSizingKnownFlow(_vaporPressureService, _elevationPressureService, entity);
                    break;

                default:
                    // Unknown type ids yield the shared empty calculator and skip the flow helper
                    // initialization below.
                    return EmptyCalculator.Create();
            }

            // The storage and ambient calculators take their names and their lookups from
            // InitializeAsync.
            switch (calculator)
            {
                // Flow and power calculators match none of these cases and are returned with only
                // their constructor's setup.
                case StorageSizingKnownVolumeCfm c: await c.InitializeAsync(); break;
                case StorageSizingKnownFlowCfm c: await c.InitializeAsync(); break;
                case AmbientSaturatedVaporPressure c: await c.InitializeAsync(); break;
                case AmbientAtmosphericPressure c: await c.InitializeAsync(); break;
                case StorageSizingKnownVolume c: await c.InitializeAsync(); break;
                case StorageSizingKnownFlow c: await c.InitializeAsync(); break;
            }

            // The flow helper is initialized for every known type, including those that never
            // receive it.
            await _standardActualFlowHelper.InitializeAsync();

            // Both awaits have finished by this point. A fault in either one surfaces as an
            // exception from the returned task, and no calculator is returned.
            return calculator;
        }

        /// <summary>
        /// Builds a blank model stamped with the current local time, then goes through the same
        /// path as a stored one.
        /// </summary>
        public async Task<ICalculator> InitializeAsync(CalculatorTypes type)
        {
            // Only the type and DateAdded are set. Name, Site and the input and output lists keep
            // whatever defaults the model gives them.
            var calculatorModel = new Calculator
            {
                CalculatorTypeId = (int) type,
                DateAdded = DateTime.Now
            };

            // An unknown type still gets EmptyCalculator back from here, and the new model is then
            // discarded.
            return await InitializeAsync(calculatorModel);
        }
    }
}
