/*
 * Holds the utility list in memory, replacing it from the repository on each LoadAsync. It then
 * raises CacheModified so listeners can re-read the list.
 */
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Repository.Interfaces;
using Belranor.AirSuite.Service.Utilities;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Belranor.AirSuite.Service.Utilitys
{
    public class LibraryUtilityCache : ILibraryUtilityCache
    {
        private IList<Utility> _utilities;
        private readonly IUtilityRepository _utilityRepository;

        public LibraryUtilityCache(IUtilityRepository utilityRepository)
        {
            _utilityRepository = utilityRepository;
            // Starts empty, so GetCached returns an empty list before the first load.
            _utilities = new List<Utility>();
        }

        public event EventHandler CacheModified;

        public async Task LoadAsync()
        {
            _utilities = await _utilityRepository.GetAll();
            OnCacheModified();
        }

        public IList<Utility> GetCached()
        {
            // Returns the held list itself, not a copy.
            return _utilities;
        }

        protected virtual void OnCacheModified()
        {
            CacheModified?.Invoke(this, EventArgs.Empty);
        }
    }
}
