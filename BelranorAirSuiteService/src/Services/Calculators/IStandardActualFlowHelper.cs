/*
 * Declares conversion between standard and actual flow. The three decimal methods yield vapor
 * pressure, atmospheric pressure and filter pressure drop as raw numbers. CalculateActualFlow and
 * CalculateStandardFlow take those pressures as IPressure values, so callers wrap the numbers
 * before converting one flow to the other.
 */
using System.Threading.Tasks;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Core.SettingsModels;
using Belranor.AirSuite.Core.Units.Distance;
using Belranor.AirSuite.Core.Units.Flow;
using Belranor.AirSuite.Core.Units.Pressure;
using Belranor.AirSuite.Core.Units.Temperature;

namespace Belranor.AirSuite.Service.Services.Calculators
{
    public interface IStandardActualFlowHelper
    {
        Task InitializeAsync();

        decimal CalculateOutputAmbientSaturatedVaporPressure(ITemperature ambientTemperature, decimal ambientRelativeHumidity);
        decimal CalculateAmbientAtmosphericPressure(IDistance elevation);
        decimal CalculateInletFilterPressureDrop(IPressure inletFilterPressureDrop);
        IFlow CalculateActualFlow(IFlow requiredStandardFlow, IPressure ambientSaturatedVaporPressure, IPressure ambientAtmosphericPressure, IPressure inletFilterPressureDrop, ITemperature ambientTemperature);
        IFlow CalculateStandardFlow(IFlow requiredActualFlow, IPressure ambientSaturatedVaporPressure, IPressure ambientAtmosphericPressure, IPressure inletFilterPressureDrop, ITemperature ambientTemperature);

        /// <summary>
        /// Checks the inputs that the conversions draw on: a flow, ambient temperature, elevation,
        /// filter pressure drop and relative humidity.
        /// </summary>
        bool IsValid(IFlow flow, ITemperature ambientTemperature, IDistance elevation, IPressure inletFilterPressureDrop, decimal ambientRelativeHumidity);
    }
}
