/*
 * Token operations: an interactive login, a silent refresh that reports success, and a silent
 * fetch of the raw result.
 */
using Microsoft.Identity.Client;
using System.Threading.Tasks;

namespace Belranor.AirSuite.Client.Authentication
{
    public interface IMsalAuthenticationService
    {
        Task<AuthenticationResult> LoginAsync();
        Task<bool> SetTokenSilentlyAsync();
        Task<AuthenticationResult> GetAuthenticationResult();
    }
}
