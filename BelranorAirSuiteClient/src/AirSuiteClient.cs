/*
 * Wraps the AirSuite web API with typed calls. Every request goes through the HttpClient returned
 * by IClientCache.GetClient(), and relative paths resolve against that client's base address. Most
 * reads go through GetListWithRetryAsync or GetSingleWithRetryAsync. These call GetListAsync or
 * GetSingleAsync up to three times, pausing one second after each WebException. On a 401, the
 * inner methods ask IMsalAuthenticationService for a new token, silently first and interactively
 * if that fails, then resend the request once. Writes serialize the model to JSON with Newtonsoft
 * and POST or PUT it. Depending on the method, the result is ignored, returned as a bool, or
 * mapped to the input or to null.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using Microsoft.Identity.Client;
using Newtonsoft.Json;
using Belranor.AirSuite.Client.Authentication;
using System.Net.Http;
using System.Net;
using Belranor.AirSuite.Core.Users;
using Belranor.AirSuite.Core.DashboardModels;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Core.AuthModels;
using Belranor.AirSuite.Core.Sync;
using Belranor.AirSuite.Core.Projects;
using Belranor.AirSuite.Core.AuditModels;

namespace Belranor.AirSuite.Client
{
    public class AirSuiteClient : IAirSuiteClient
    {
        /// <summary>
        /// Source of the shared HttpClient. The resend after a token refresh only works because the
        /// refresh updates the bearer header on this same client.
        /// </summary>
        private readonly IClientCache _clientCache;
        /// <summary>
        /// Used only on a 401 to renew the token before the single resend.
        /// </summary>
        private readonly IMsalAuthenticationService _msalAuthenticationService;

        public AirSuiteClient(IClientCache clientCache, IMsalAuthenticationService msalAuthenticationService)
        {
            _clientCache = clientCache;
            _msalAuthenticationService = msalAuthenticationService;
        }

        /// <summary>
        /// Calls the endpoint once, with no retry and no token refresh. A success wraps the
        /// deserialized profile, a 500 sets IsError and a 404 sets IsNotFound. Any other status,
        /// 401 included, returns null, so callers must check for null as well as for the flags.
        /// </summary>
        public async Task<UserProfileResponse> GetAirSuiteUser()
        {
            var response = await _clientCache.GetClient().GetAsync("airsuiteusers");

            if (response.IsSuccessStatusCode)
            {
                return new UserProfileResponse(JsonConvert.DeserializeObject<UserProfile>(await response.Content.ReadAsStringAsync()));
            }
            else if (response.StatusCode == HttpStatusCode.InternalServerError)
            {
                return new UserProfileResponse(true, false);
            }
            else if (response.StatusCode == HttpStatusCode.NotFound)
            {
                return new UserProfileResponse(false, true);
            }

            return null;
        }

        public async Task<IList<UserRole>> GetUserRolesAsync()
        {
            return await GetListWithRetryAsync<UserRole>("userroles");
        }

        /// <summary>
        /// Returns the profile as the server sends it back, which may differ from the input. Any
        /// non-success status returns null.
        /// </summary>
        public async Task<UserProfile> AddAirSuiteUserAsync(UserProfile userProfile)
        {
            var postContent = new StringContent(JsonConvert.SerializeObject(userProfile), Encoding.UTF8, "application/json");
            var response = await _clientCache.GetClient().PostAsync("airsuiteusers", postContent);

            if (response.IsSuccessStatusCode)
            {
                return JsonConvert.DeserializeObject<UserProfile>(await response.Content.ReadAsStringAsync());
            }

            return null;
        }

        public async Task<IList<AirSuiteVersion>> GetAirSuiteVersion()
        {
            return await GetListWithRetryAsync<AirSuiteVersion>("airsuiteversions");
        }

        public async Task<IList<Compressor>> GetBelranorAddedCompressorsAsync(DateTime localUpdateDate)
        {
            // The "o" round-trip format contains colons and may carry an offset such as "+02:00".
            // EscapeDataString turns that offset into "%2B02%3A00", so the server does not read
            // '+' as a space.
            return await GetListWithRetryAsync<Compressor>($"compressors?updatedAfter={Uri.EscapeDataString(localUpdateDate.ToString("o"))}");
        }
        
        /// <summary>
        /// The response is discarded, so a non-success status reaches the caller as a normal
        /// completion. Only an exception from PostAsync itself surfaces.
        /// </summary>
        public async Task AddCompressorAsync(Compressor model)
        {
            var postContent = new StringContent(JsonConvert.SerializeObject(model), Encoding.UTF8, "application/json");
            await _clientCache.GetClient().PostAsync("compressors", postContent);
        }

        public async Task AddCustomerAsync(Customer customer)
        {
            var postContent = new StringContent(JsonConvert.SerializeObject(customer), Encoding.UTF8, "application/json");
            await _clientCache.GetClient().PostAsync("customers", postContent);
        }

        public async Task<Customer> GetCustomerAsync(Guid customerId)
        {
            return await GetSingleWithRetryAsync<Customer>($"customers?customerId={customerId}");
        }

        public async Task<ExistingUser> GetExistingUserAsync(string emailAddress)
        {
            // A null address is replaced by an empty string because Uri.EscapeDataString throws on
            // null.
            return await GetSingleWithRetryAsync<ExistingUser>($"existingusers?emailAddress={Uri.EscapeDataString(emailAddress ?? string.Empty)}");
        }

        public async Task<IList<EntityDate>> GetProjectDatesAsync()
        {
            return await GetListWithRetryAsync<EntityDate>("projects/dates");
        }

        public async Task<IList<ProjectHeader>> GetProjectHeadersAsync()
        {
            return await GetListWithRetryAsync<ProjectHeader>("projects/headers");
        }

        public async Task<IList<SharedProjectResponse>> GetSharedProjectsAsync()
        {
            return await GetListWithRetryAsync<SharedProjectResponse>("sharedprojects");
        }

        /// <summary>
        /// Reports only whether the status was a success. The response body is not read.
        /// </summary>
        public async Task<bool> AddSharedProjectAsync(SharedProjectPost sharedProject)
        {
            var postContent = new StringContent(JsonConvert.SerializeObject(sharedProject), Encoding.UTF8, "application/json");
            var response = await _clientCache.GetClient().PostAsync("sharedprojects", postContent);
            return response.IsSuccessStatusCode;
        }

        public async Task<Belranor.AirSuite.Core.AuditModels.Project> GetProjectAsync(Guid projectId)
        {
            return await GetSingleWithRetryAsync<Core.AuditModels.Project>($"projects?projectId={projectId}");
        }

        public async Task AddSiteAsync(Site model)
        {
            var postContent = new StringContent(JsonConvert.SerializeObject(model), Encoding.UTF8, "application/json");
            await _clientCache.GetClient().PostAsync("sites", postContent);
        }

        public async Task AddUtilityAsync(Utility utility)
        {
            var postContent = new StringContent(JsonConvert.SerializeObject(utility), Encoding.UTF8, "application/json");
            await _clientCache.GetClient().PostAsync("utilities", postContent);
        }

        public async Task<IList<UserEntitySyncState>> GetUserEntitySyncStatesAsync()
        {
            return await GetListWithRetryAsync<UserEntitySyncState>("UserEntitySyncStates");
        }

        public async Task AddUserActivitiesAsync(IList<UserActivity> activities)
        {
            var postContent = new StringContent(JsonConvert.SerializeObject(activities), Encoding.UTF8, "application/json");
            await _clientCache.GetClient().PostAsync("useractivities", postContent);
        }

        /// <summary>
        /// Makes attempts 1, 2 and 3. A WebException on attempt 1 or 2 waits 1000 ms and loops
        /// again, and on attempt 3 it is rethrown. Other exception types propagate at once without
        /// a retry. A null from GetSingleAsync, meaning a non-success status other than 401, is
        /// returned immediately and not retried.
        /// </summary>
        public async Task<T> GetSingleWithRetryAsync<T>(string requestUri) where T : class
        {
            for (int i = 1; i <= 3; i++)
            {
                try
                {
                    return await GetSingleAsync<T>(requestUri);
                }
                catch (WebException)
                {
                    if (i == 3)
                    {
                        throw;
                    }
                    else
                    {
                        await Task.Delay(1000);
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// A success deserializes the body into T. A non-success status other than 401 gives null.
        /// </summary>
        public async Task<T> GetSingleAsync<T>(string requestUri) where T : class
        {
            var response = await _clientCache.GetClient().GetAsync(requestUri);

            if (response.IsSuccessStatusCode)
            {
                return JsonConvert.DeserializeObject<T>(await response.Content.ReadAsStringAsync());
            }
            else if (response.StatusCode == HttpStatusCode.Unauthorized)
            {
                // The silent renewal is tried first so the user only sees a login window when no
                // single cached account can supply a token.
                var isSilent = await _msalAuthenticationService.SetTokenSilentlyAsync();
                if (!isSilent)
                {
                    await _msalAuthenticationService.LoginAsync();
                }

                // The resend happens exactly once and its status is not checked, so whatever body
                // comes back is deserialized. If the user cancelled the login, LoginAsync returns
                // null, the header stays unchanged and the resend carries the old token.
                var resend = await _clientCache.GetClient().GetAsync(requestUri);
                return JsonConvert.DeserializeObject<T>(await resend.Content.ReadAsStringAsync());
            }

            return null;
        }

        /// <summary>
        /// Has the same three-attempt, one-second WebException policy as GetSingleWithRetryAsync.
        /// An empty list from GetListAsync counts as a result and is not retried.
        /// </summary>
        public async Task<IList<T>> GetListWithRetryAsync<T>(string requestUri) where T : class
        {
            for (int i = 1; i <= 3; i++)
            {
                try
                {
                    return await GetListAsync<T>(requestUri);
                }
                catch (WebException)
                {
                    if (i == 3)
                    {
                        throw;
                    }
                    else
                    {
                        await Task.Delay(1000);
                    }
                }
            }

            return new List<T>();
        }

        /// <summary>
        /// Any non-success status other than 401 yields an empty list rather than null, so callers
        /// see a failed read and an empty collection the same way.
        /// </summary>
        public async Task<IList<T>> GetListAsync<T>(string requestUri) where T : class
        {
            var response = await _clientCache.GetClient().GetAsync(requestUri);

            if (response.IsSuccessStatusCode)
            {
                var json = await response.Content.ReadAsStringAsync();
                // Newtonsoft creates a List<T> for the IList<T> target. A body of literal "null"
                // would deserialize to null.
                return JsonConvert.DeserializeObject<IList<T>>(json);
            }
            else if (response.StatusCode == HttpStatusCode.Unauthorized)
            {
                var isSilent = await _msalAuthenticationService.SetTokenSilentlyAsync();
                if (!isSilent)
                {
                    await _msalAuthenticationService.LoginAsync();
                }

                var resend = await _clientCache.GetClient().GetAsync(requestUri);
                return JsonConvert.DeserializeObject<IList<T>>(await resend.Content.ReadAsStringAsync());
            }

            return new List<T>();
        }

        /// <summary>
        /// On success it returns the object that was sent, not the server's response body. On
        /// failure it returns null.
        /// </summary>
        public async Task<ProjectUserStatusResponse> SaveProjectUserStatusesAsync(ProjectUserStatusResponse projectUserStatus)
        {
            var postContent = new StringContent(JsonConvert.SerializeObject(projectUserStatus), Encoding.UTF8, "application/json");
            var response = await _clientCache.GetClient().PostAsync("projectuserstatuses", postContent);

            if (response.IsSuccessStatusCode)
            {
                return projectUserStatus;
            }

            return null;
        }

        public async Task<Core.AuditModels.Project> SaveProjectAsync(Core.AuditModels.Project project)
        {
            var postContent = new StringContent(JsonConvert.SerializeObject(project), Encoding.UTF8, "application/json");
            // The id goes into the path rather than the query, and this is the only PUT in the
            // client. A Guid formats in its default hyphenated form.
            var response = await _clientCache.GetClient().PutAsync($"projects/{project.Id}", postContent);

            if (response.IsSuccessStatusCode)
            {
                return project;
            }

            return null;
        }

        public async Task<Compressor> SaveBelranorAddedCompressorsAsync(Compressor compressor)
        {
            var postContent = new StringContent(JsonConvert.SerializeObject(compressor), Encoding.UTF8, "application/json");
            // Posts to the "compressors/belranoradded" route, not the "compressors" route used by
            // AddCompressorAsync. The input is returned on success and null on failure.
            var response = await _clientCache.GetClient().PostAsync("compressors/belranoradded", postContent);

            if (response.IsSuccessStatusCode)
            {
                return compressor;
            }

            return null;
        }

        public async Task<IList<ProjectUserStatusResponse>> GetProjectUserStatusesAsync()
        {
            return await GetListWithRetryAsync<ProjectUserStatusResponse>("projectuserstatuses");
        }
    }
}
