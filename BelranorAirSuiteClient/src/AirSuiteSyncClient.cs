/*
 * Posts prebuilt JSON strings to any relative endpoint of the API named by the ApiBaseAddress
 * setting, using its own HttpClient. The bearer header must be set through SetAuthorizationHeader
 * before requests authenticate. MsalAuthenticationService does this after every token it acquires.
 */
using System.Net.Http;
using System.Threading.Tasks;
using Belranor.AirSuite.Core.Sync;
using System.Text;
using System.Configuration;
using Newtonsoft.Json;
using System.Net.Http.Headers;

namespace Belranor.AirSuite.Client
{
    public class AirSuiteSyncClient : IAirSuiteSyncClient
    {
        private readonly HttpClient _httpClient;

        public AirSuiteSyncClient()
        {
            // The Uri constructor throws if the ApiBaseAddress setting is absent, so a missing
            // setting fails at construction.
            _httpClient = new HttpClient()
            {
                BaseAddress = new System.Uri(ConfigurationManager.AppSettings["ApiBaseAddress"])
            };
        }

        public void SetAuthorizationHeader(string token)
        {
            // Replaces the header for every later request made by this client.
            _httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);
        }

        public async Task AddAsync(string data, string endpoint)
        {
            var postContent = new StringContent(data, Encoding.UTF8, "application/json");
            // A non-success status surfaces to the caller as an exception.
            var response = await _httpClient.PostAsync(endpoint, postContent);
            response.EnsureSuccessStatusCode();
        }
    }
}
