using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Belranor.AirSuite.Client;
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Core.Sync;
using Belranor.AirSuite.Repository.Data;
using Belranor.AirSuite.Repository.Interfaces;
using Belranor.AirSuite.Service.Compressors;
using Belranor.AirSuite.Service.Users;
namespace Belranor.AirSuite.Service.Sync
{
    /// <summary>
    /// Class SyncService.
    /// </summary>
    /// <seealso cref="Belranor.AirSuite.Service.Sync.ISyncService" />
    public class SyncService : ISyncService
    {
        /// <summary>
        /// The client
        /// </summary>
        private readonly IAirSuiteClient _client;
        /// <summary>
        /// The unit of work
        /// </summary>
        private IUnitOfWork _unitOfWork;
        /// <summary>
        /// The library compressor cache
        /// </summary>
        private readonly ILibraryCompressorCache _libraryCompressorCache;
        /// <summary>
        /// The user activity service
        /// </summary>
        private readonly IUserActivityService _userActivityService;
        /// <summary>
        /// The customer repository
        /// </summary>
        private readonly ICustomerRepository _customerRepository;
        /// <summary>
        /// Initializes a new instance of the <see cref="SyncService" /> class.
        /// </summary>
        /// <param name="client">The client.</param>
        /// <param name="libraryCompressorCache">The library compressor cache.</param>
        /// <param name="userActivityService">The user activity service.</param>
        /// <param name="customerRepository">The customer repository.</param>
        public SyncService(IAirSuiteClient client, ILibraryCompressorCache libraryCompressorCache, IUserActivityService userActivityService, ICustomerRepository customerRepository)
        {
            _client = client;   
            _libraryCompressorCache = libraryCompressorCache;
            _userActivityService = userActivityService;
            _customerRepository = customerRepository;
        }

        /// <summary>
        /// Syncs all asynchronous.
        /// </summary>
        /// <param name="unitOfWork">The unit of work.</param>
        public async Task SyncAllAsync(IUnitOfWork unitOfWork)
        {
            // The unit of work is stored in a field rather than passed down, so every step below,
            // and any later call to SyncBelranorAddedAsync, uses the one supplied here until
            // SetUnitOfWork replaces it.
            _unitOfWork = unitOfWork;

            var serverEntitySyncStates = await _client.GetUserEntitySyncStatesAsync();

            // A null answer from the server stops the whole sync, including the library compressor
            // pull at the end.
            if (serverEntitySyncStates == null)
                return;

            // Each server date is pushed forward by one millisecond so that local rows stamped
            // exactly at the last synced moment are not sent again; ToDictionary throws if the
            // server returns the same entity type id twice.
            var syncLookup = serverEntitySyncStates.ToDictionary(x => x.EntityTypeId, y => y.EntityModifiedDate.AddMilliseconds(1));

            // The steps run one after another, customers before sites, sites before utilities and
            // utilities before compressors; keep this order when adding a step, so that rows the
            // server may link to already exist there.
            await SyncUserActivities(syncLookup);
            await SyncCustomers(syncLookup);
            await SyncSites(syncLookup);
            await SyncUtilities(syncLookup);
            await SyncCompressors(syncLookup);
            await SyncProjects();

            await SyncBelranorAddedAsync();
        }

        /// <summary>
        /// Sets the unit of work.
        /// </summary>
        /// <param name="unitOfWork">The unit of work.</param>
        public void SetUnitOfWork(IUnitOfWork unitOfWork)
        {
            _unitOfWork = unitOfWork;
        }

        /// <summary>
        /// Syncs the belranor added asynchronous.
        /// </summary>
        public async Task SyncBelranorAddedAsync()
        {
            // get latest date from local DB
            var localCompressors = await _unitOfWork.Compressors.GetBelranorAddedAsync();
            // Max throws on an empty sequence, so this needs at least one library compressor in
            // the local database. One tick is added so the newest local row is not fetched again.
            var lastestDate = localCompressors.Max(x => x.DateModified).AddTicks(1);

            // get cloud updates
            var serverCompressors = await _client.GetBelranorAddedCompressorsAsync(lastestDate);

            // sync
            foreach (var serverCompressor in serverCompressors)
            {
                await _unitOfWork.Compressors.SyncAsync(serverCompressor);
            }

            // update cache
            if (serverCompressors.Any())
                await _libraryCompressorCache.LoadAsync();
        }

        /// <summary>
        /// Syncs the customers.
        /// </summary>
        /// <param name="syncLookup">The synchronize lookup.</param>
        private async Task SyncCustomers(Dictionary<int, DateTime> syncLookup)
        {
            var lastModifiedDate = GetLastModifiedDate(EntityTypeCustomer.GetInstance().EntityTypeId, syncLookup);
            var localCustomers = await _unitOfWork.Customers.GetAfterDateAsync(lastModifiedDate);

            // With nothing changed since the server date, no calls are made.
            if (!localCustomers.Any())
                return;

            foreach (var localCustomer in localCustomers)
            {
                await _client.AddCustomerAsync(localCustomer);
            }
        }

        /// <summary>
        /// Syncs the utilities.
        /// </summary>
        /// <param name="syncLookup">The synchronize lookup.</param>
        private async Task SyncUtilities(Dictionary<int, DateTime> syncLookup)
        {
            var lastModifiedDate = GetLastModifiedDate(EntityTypeUtility.GetInstance().EntityTypeId, syncLookup);
            var localUtilitys = await _unitOfWork.Utilities.GetAfterDateAsync(lastModifiedDate);

            if (!localUtilitys.Any())
                return;

            foreach (var localUtility in localUtilitys)
            {
                await _client.AddUtilityAsync(localUtility);
            }
        }

        /// <summary>
        /// Syncs the sites.
        /// </summary>
        /// <param name="syncLookup">The synchronize lookup.</param>
        private async Task SyncSites(Dictionary<int, DateTime> syncLookup)
        {
            var lastModifiedDate = GetLastModifiedDate(EntityTypeSite.GetInstance().EntityTypeId, syncLookup);
            var localSites = await _unitOfWork.Sites.GetAfterDateAsync(lastModifiedDate);

            if (!localSites.Any())
                return;

            foreach (var localSite in localSites)
            {
                await _client.AddSiteAsync(localSite);
            }
        }

        /// <summary>
        /// Syncs the compressors.
        /// </summary>
        /// <param name="syncLookup">The synchronize lookup.</param>
        private async Task SyncCompressors(Dictionary<int, DateTime> syncLookup)
        {
            var lastModifiedDate = GetLastModifiedDate(EntityTypeCompressor.GetInstance().EntityTypeId, syncLookup);
            var localCompressors = await _unitOfWork.Compressors.GetAfterDateAsync(lastModifiedDate);

            if (!localCompressors.Any())
                return;

            foreach (var localCompressor in localCompressors)
            {
                await _client.AddCompressorAsync(localCompressor);
            }
        }

        /// <summary>
        /// Syncs the user activities.
        /// </summary>
        /// <param name="syncLookup">The synchronize lookup.</param>
        private async Task SyncUserActivities(Dictionary<int, DateTime> syncLookup)
        {
            var lastModifiedDate = GetLastModifiedDate(EntityTypeUserActivity.GetInstance().EntityTypeId, syncLookup);
            var localUserActivities = await _unitOfWork.UserActivities.GetAfterDateAsync(lastModifiedDate);

            if (!localUserActivities.Any())
                return;

            // User activities go up as one batch call, unlike the other entities, which are sent
            // one at a time.
            await _client.AddUserActivitiesAsync(localUserActivities);
        }

        /// <summary>
        /// Synchronizes the projects.
        /// </summary>
        private async Task SyncProjects()
        {
            var cloudProjectDates = await _client.GetProjectDatesAsync();
            // Projects belonging to the "Shared Projects" customer are not pushed. If no such
            // customer exists, customer is null and the filter below is skipped.
            var customer = (await _customerRepository.GetCustomersByName("Shared Projects")).FirstOrDefault();
            // ToDictionary throws if the server lists one project id twice.
            var cloudLookup = cloudProjectDates.ToDictionary(x => x.Id, y => y.DateModified);
            var localProjects = await _unitOfWork.Projects.GetAll();

            foreach (var localProject in localProjects)
            {
                // The demo project is kept local and never uploaded.
                if (localProject.Name == "AirSuite Demo Project")
                    continue;

                if (customer != null && localProject.CustomerId == customer.Id)
                    continue;

                // A project the cloud does not know yet is always uploaded, whatever its date.
                if (!cloudLookup.ContainsKey(localProject.Id))
                {
                    // GetAll is only used for ids and dates; the full project is loaded before it
                    // is saved.
                    var project = await _unitOfWork.Projects.GetAsync(localProject.Id);
                    await _client.SaveProjectAsync(project);
                    continue;
                }

                var cloudDate = cloudLookup[localProject.Id];
                // 10000 ticks is one millisecond. Dates closer than that count as equal, since
                // they may come back from storage with slightly different precision.
                if (Math.Abs(localProject.DateModified.Ticks - cloudDate.Ticks) < 10000)
                    continue;

                if (localProject.DateModified > cloudDate)
                {
                    var project = await _unitOfWork.Projects.GetAsync(localProject.Id);
                    await _client.SaveProjectAsync(project);
                }
                else
                {
                    // A newer cloud copy is only logged, never downloaded, so the local copy stays
                    // as it is.
                    _userActivityService.Event("Cloud Project More Recent", new Dictionary<string, string>
                    {
                        { "Cloud", cloudDate.Ticks.ToString()},
                        { "Local", localProject.DateModified.Ticks.ToString()},
                        { "ProjectId", localProject.Id.ToString()}
                    });
                }
            }
        }

        /// <summary>
        /// Gets the last modified date.
        /// </summary>
        /// <param name="entityTypeId">The entity type identifier.</param>
        /// <param name="syncLookup">The synchronize lookup.</param>
        private DateTime GetLastModifiedDate(int entityTypeId, Dictionary<int,DateTime> syncLookup)
        {
            // An entity type the server has no state for gets DateTime.MinValue, so all of its
            // local rows are sent.
            return !syncLookup.ContainsKey(entityTypeId) ? DateTime.MinValue : syncLookup[entityTypeId];
        }
    }
}
