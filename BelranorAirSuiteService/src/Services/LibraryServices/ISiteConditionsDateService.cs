/*
 * Maps a library Site to a CurrentSiteConditions calculator model through one synchronous call.
 */
#region Usings

using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Service.Models.Calculators;

#endregion

namespace Belranor.AirSuite.Service.Services.LibraryServices
{
    public interface ISiteConditionsDateService
    {
        CurrentSiteConditions GetCurrentSiteConditions(Site site);
    }
}
