/*
 * Sends raw JSON to a chosen endpoint under a bearer token set beforehand.
 */
using Belranor.AirSuite.Core.Sync;
using System.Threading.Tasks;

namespace Belranor.AirSuite.Client
{
    public interface IAirSuiteSyncClient
    {
        Task AddAsync(string data, string endpoint);
        void SetAuthorizationHeader(string token);
    }
}
