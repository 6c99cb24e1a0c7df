/*
 * Holds the Belranor-added sites, utilities and compressors, which LoadAsync fetches together and
 * the getters then serve from memory. Each query goes through a separate unit of work, so all
 * three are in flight at once. Before LoadAsync finishes, the getters return empty lists, and
 * callers always receive the cached list instances themselves.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Belranor.AirSuite.Service.Services.Interfaces;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Repository.Data;

namespace Belranor.AirSuite.Service.Services.SettingsServices
{
    public class BelranorLibraryCache : IBelranorLibraryCache
    {
        private readonly IUnitOfWork _unitOfWork;
        private readonly IUnitOfWork _unitOfWork2;
        private readonly IUnitOfWork _unitOfWork3;

        private IList<Site> _sites;
        private IList<Utility> _utilities;
        private IList<Compressor> _compressors;

        /// <summary>
        /// The three units of work are kept apart because LoadAsync gives one query to each.
        /// </summary>
        public BelranorLibraryCache(IUnitOfWork unitOfWork, IUnitOfWork unitOfWork2, IUnitOfWork unitOfWork3)
        {
            _unitOfWork = unitOfWork;
            _unitOfWork2 = unitOfWork2;
            _unitOfWork3 = unitOfWork3;

            // Empty lists keep the getters from returning null when they are called before
            // LoadAsync.
            _sites = new List<Site>();
            _utilities = new List<Utility>();
            _compressors = new List<Compressor>();
        }

        public async Task LoadAsync()
        {
            var sitesTask = _unitOfWork.Sites.GetBelranorAddedSitesByRegionAsync();
            var utilitiesTask = _unitOfWork2.Utilities.GetBelranorAddedAsync();
            var compressorsTask = _unitOfWork3.Compressors.GetBelranorAddedAsync();

            // WhenAll waits for all three queries; if any fails, the exception surfaces here and
            // no field is replaced, because the assignments come afterwards.
            await Task.WhenAll(sitesTask, utilitiesTask, compressorsTask);

            // Awaiting tasks that have already finished only unwraps their results; a second
            // LoadAsync replaces the lists instead of merging into them.
            _sites = await sitesTask;
            _utilities = await utilitiesTask;
            _compressors = await compressorsTask;
        }

        public IList<Site> GetBelranorSites()
        {
            return _sites;
        }

        public IList<Utility> GetBelranorUtilities()
        {
            return _utilities;
        }

        public IList<Compressor> GetBelranorCompressors()
        {
            return _compressors;
        }
    }
}
