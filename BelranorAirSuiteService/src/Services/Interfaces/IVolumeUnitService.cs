/*
 * Exposes the selectable Unit list and two ways to get an IVolume: one with no argument and one
 * seeded from a decimal standard value.
 */
#region Usings

using System.Collections.Generic;
using Belranor.AirSuite.Core.SettingsModels;
using Belranor.AirSuite.Core.Units.Volume;

#endregion

namespace Belranor.AirSuite.Service.Services.Interfaces
{
    public interface IVolumeUnitService
    {
        IEnumerable<Unit> AvailableUnits { get; }
        IVolume GetVolume();
        IVolume GetVolume(decimal standardValue);
    }
}
