/*
 * Declares the list of monetary unit names and one monetary unit as a string.
 */
using System.Collections.Generic;

namespace Belranor.AirSuite.Service.Services.Interfaces
{
    public interface IMonetaryUnitService
    {
        IList<string> AvailableUnits { get; }

        string GetMonetary();
    }
}
