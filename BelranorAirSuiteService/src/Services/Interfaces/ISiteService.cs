/*
 * Extends the generic Site entity service with async lookups that return sites for a region Guid
 * or a project Guid, and one site matched by city and location.
 */
#region Usings

using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Belranor.AirSuite.Core.LibraryModels;

#endregion

namespace Belranor.AirSuite.Service.Services.Interfaces
{
    public interface ISiteService : IEntityService<Site>
    {
        Task<IEnumerable<Site>> GetSitesByRegion(Guid regionId);
        Task<IEnumerable<Site>> GetSitesByProject(Guid projectId);
        Task<Site> GetSiteByLocationAsync(string city, string location);
    }
}
