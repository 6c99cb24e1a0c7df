/*
 * Declares lookup of a unit code by unit name, plus the list of known names.
 */
using System.Collections.Generic;

namespace Belranor.AirSuite.Service.DataFiles
{
    public interface IInputUnitsProvider
    {
        string GetUnitCode(string unitName);

        IList<string> GetUnitNames();
    }
}
