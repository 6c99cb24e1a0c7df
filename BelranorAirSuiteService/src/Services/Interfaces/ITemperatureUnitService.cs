/*
 * Exposes the selectable Unit list and two ways to get an ITemperature: one with no argument and
 * one seeded from a decimal standard value.
 */
#region Usings

using System.Collections.Generic;
using Belranor.AirSuite.Core.SettingsModels;
using Belranor.AirSuite.Core.Units.Temperature;

#endregion

namespace Belranor.AirSuite.Service.Services.Interfaces
{
    public interface ITemperatureUnitService
    {
        IEnumerable<Unit> AvailableUnits { get; }
        ITemperature GetTemperature();
        ITemperature GetTemperature(decimal standardValue);
    }
}
