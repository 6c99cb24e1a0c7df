/*
 * Gathers the per-quantity unit services behind one object, so a caller can ask for distance,
 * flow, power, pressure, temperature, volume or monetary units through a single dependency. Every
 * method forwards its call unchanged to the matching injected service and returns that service's
 * result. Unit choice, value conversion and unset handling therefore all happen in those services.
 * The class holds no state of its own beyond the seven service references set once in the
 * constructor.
 */
using Belranor.AirSuite.Core.Units.Distance;
using Belranor.AirSuite.Core.Units.Flow;
using Belranor.AirSuite.Core.Units.Power;
using Belranor.AirSuite.Core.Units.Pressure;
using Belranor.AirSuite.Core.Units.Temperature;
using Belranor.AirSuite.Core.Units.Volume;
using Belranor.AirSuite.Service.Services.Interfaces;

namespace Belranor.AirSuite.Service.Services.Units
{
    public class CombinedUnitService : ICombinedUnitService
    {
        #region Private Fields

        private readonly IDistanceUnitService _distanceUnitService;
        private readonly IFlowUnitService _flowUnitService;
        private readonly IPowerUnitService _powerUnitService;
        private readonly IPressureUnitService _pressureUnitService;
        private readonly ITemperatureUnitService _temperatureUnitService;
        private readonly IVolumeUnitService _volumeUnitService;
        private readonly IMonetaryUnitService _monetaryUnitService;

        #endregion Private Fields

        #region Constructors

        /// <summary>
        /// Stores each injected service as given; none is checked for null, so a missing service
        /// only shows up as an exception when its getter is first called.
        /// </summary>
        public CombinedUnitService(IDistanceUnitService distanceUnitService, IFlowUnitService flowUnitService, IPowerUnitService powerUnitService,
            IPressureUnitService pressureUnitService, ITemperatureUnitService temperatureUnitService, IVolumeUnitService volumeUnitService, IMonetaryUnitService monetaryUnitService)
        {
            _distanceUnitService = distanceUnitService;
            _flowUnitService = flowUnitService;
            _powerUnitService = powerUnitService;
            _pressureUnitService = pressureUnitService;
            _temperatureUnitService = temperatureUnitService;
            _volumeUnitService = volumeUnitService;
            _monetaryUnitService = monetaryUnitService;
        }

        #endregion Constructors

        #region Implementation of ICombinedUnitService
        public IDistance GetDistance()
        {
            return _distanceUnitService.GetDistance();
        }

        /// <summary>
        /// The decimal overloads pass on a value held in standard units, and the underlying service
        /// converts it into the user's chosen unit; the parameterless forms set no value here.
        /// </summary>
        public IDistance GetDistance(decimal standardValue)
        {
            return _distanceUnitService.GetDistance(standardValue);
        }

        public IFlow GetFlow()
        {
            return _flowUnitService.GetFlow();
        }

        public IFlow GetFlow(decimal standardValue)
        {
            return _flowUnitService.GetFlow(standardValue);
        }

        /// <summary>
        /// Monetary is the only quantity returned as a plain symbol string rather than a unit
        /// object, and it has no overload that takes a value.
        /// </summary>
        public string GetMonetary()
        {
            return _monetaryUnitService.GetMonetary();
        }

        public IPower GetPower()
        {
            return _powerUnitService.GetPower();
        }

        public IPower GetPower(decimal standardValue)
        {
            return _powerUnitService.GetPower(standardValue);
        }

        public IPressure GetPressure()
        {
            return _pressureUnitService.GetPressure();
        }

        public IPressure GetPressure(decimal standardValue)
        {
            return _pressureUnitService.GetPressure(standardValue);
        }

        public ITemperature GetTemperature()
        {
            return _temperatureUnitService.GetTemperature();
        }

        public ITemperature GetTemperature(decimal standardValue)
        {
            return _temperatureUnitService.GetTemperature(standardValue);
        }

        public IVolume GetVolume()
        {
            return _volumeUnitService.GetVolume();
        }

        public IVolume GetVolume(decimal standardValue)
        {
            return _volumeUnitService.GetVolume(standardValue);
        }

        #endregion Implementation of ICombinedUnitService



    }
}
