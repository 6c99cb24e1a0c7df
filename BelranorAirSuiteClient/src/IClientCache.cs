/*
 * Shares configured HttpClients and the current bearer token between the API callers.
 */
using System.Net.Http;

namespace Belranor.AirSuite.Client
{
    public interface IClientCache
    {
        void SetAuthorizationHeader(string token);
        HttpClient GetClient();
        HttpClient GetCoreApiClient();
        string GetToken();
    }
}
