/*
 * Holds two long-lived HttpClients, one for the ApiBaseAddress setting and one for the
 * CoreApiBaseAddress setting. Both share a bearer token set through SetAuthorizationHeader, and
 * the raw token is kept for GetToken. Because the instances are reused, a header set once applies
 * to every later request on either client.
 */
using Newtonsoft.Json;
using System;
using System.Configuration;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Belranor.AirSuite.Client
{
    public class ClientCache : IClientCache
    {
        private readonly HttpClient _httClient;
        private readonly HttpClient _coreApiClient;
        private string _token;

        public ClientCache()
        {
            this._httClient = new HttpClient()
            {
                BaseAddress = new System.Uri(ConfigurationManager.AppSettings["ApiBaseAddress"])
            };

            _coreApiClient = new HttpClient()
            {
                BaseAddress = new System.Uri(ConfigurationManager.AppSettings["CoreApiBaseAddress"])
            };
        }

        /// <summary>
        /// Updates both clients and the stored token together so they never carry different tokens.
        /// GetToken returns null until the first call.
        /// </summary>
        public void SetAuthorizationHeader(string token)
        {
            _httClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);
            _coreApiClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);
            _token = token;
        }

        public HttpClient GetClient()
        {
            return _httClient;
        }

        public HttpClient GetCoreApiClient()
        {
            return _coreApiClient;
        }

        public string GetToken()
        {
            return _token;
        }
    }
}
