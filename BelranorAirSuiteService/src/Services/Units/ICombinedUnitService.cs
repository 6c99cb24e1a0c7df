/*
 * Gathers a pair of accessors for each of six quantities: distance, flow, power, pressure,
 * temperature and volume.
 */
using Belranor.AirSuite.Core.Units.Distance;
using Belranor.AirSuite.Core.Units.Flow;
using Belranor.AirSuite.Core.Units.Power;
using Belranor.AirSuite.Core.Units.Pressure;
using Belranor.AirSuite.Core.Units.Temperature;
using Belranor.AirSuite.Core.Units.Volume;

namespace Belranor.AirSuite.Service.Services.Units
{
    public interface ICombinedUnitService
    {
        /// <summary>
        /// Each pair has a parameterless form and a form that takes a decimal standard value, and
        /// every form returns the matching unit interface.
        /// </summary>
        IDistance GetDistance();
        IDistance GetDistance(decimal standardValue);
        IFlow GetFlow();
        IFlow GetFlow(decimal standardValue);
        IPower GetPower();
        IPower GetPower(decimal standardValue);
        IPressure GetPressure();
        IPressure GetPressure(decimal standardValue);
        ITemperature GetTemperature();
        ITemperature GetTemperature(decimal standardValue);
        IVolume GetVolume();
        IVolume GetVolume(decimal standardValue);
        /// <summary>
        /// Monetary returns a plain string rather than a unit object and has no standard-value
        /// overload.
        /// </summary>
        string GetMonetary();
    }
}
