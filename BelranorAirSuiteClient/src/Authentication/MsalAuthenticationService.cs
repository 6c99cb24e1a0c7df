/*
 * Obtains Azure AD B2C tokens through MSAL for a public client app configured from app settings.
 * Each access token it gets is pushed as a bearer header into both the ClientCache and the sync
 * client. Every method builds a new PublicClientApplication and attaches TokenCacheHelper. The
 * token cache therefore lives in a DPAPI-protected file, and accounts persist across calls and
 * restarts. The silent paths clear the cache when it holds more than one account and then report
 * failure, so the next step must be an interactive login.
 */
using Microsoft.Identity.Client;
using Belranor.AirSuite.Client.Authentication;
using System;
using System.Configuration;
using System.Linq;
using System.Security.Cryptography;
using System.Threading.Tasks;

namespace Belranor.AirSuite.Client.Authentication
{
    public class MsalAuthenticationService : IMsalAuthenticationService
    {
        private readonly string _msalSignInPolicy;
        private readonly string _msalSignUpPolicy;
        private readonly string _msalClientId;
        private readonly string _msalSignInAuthority;
        private readonly string _msalSignUpAuthority;
        private readonly string[] _scopes;
        private readonly IClientCache _clientCache;
        private readonly IAirSuiteSyncClient _syncClient;

        /// <summary>
        /// Builds each authority by plain concatenation with no separator between the base and the
        /// tenant, so the configured base must end in '/'. For example, base ".../tfp/", tenant "t"
        /// and policy "p" give ".../tfp/t/p".
        /// </summary>
        public MsalAuthenticationService(IAirSuiteSyncClient syncClient, IClientCache clientCache)
        {
            _syncClient = syncClient;
            _clientCache = clientCache;

            _msalSignInPolicy = ConfigurationManager.AppSettings["MsalSignInPolicy"];
            _msalSignUpPolicy = ConfigurationManager.AppSettings["MsalSignUpPolicy"];
            var msalBaseTenant = ConfigurationManager.AppSettings["MsalBaseTenant"];
            _msalClientId = ConfigurationManager.AppSettings["MsalClientId"];
            var msalReadScope = ConfigurationManager.AppSettings["MsalReadScope"];
            var _msalBaseAuthority = ConfigurationManager.AppSettings["MsalBaseAuthority"];

            _msalSignInAuthority = _msalBaseAuthority + msalBaseTenant + "/" + _msalSignInPolicy;
            _msalSignUpAuthority = _msalBaseAuthority + msalBaseTenant + "/" + _msalSignUpPolicy;

            _scopes = new string[] { msalReadScope };
        }

        public async Task<AuthenticationResult> LoginAsync()
        {
            try
            {
                IPublicClientApplication pca = PublicClientApplicationBuilder.Create(_msalClientId)
                    .WithB2CAuthority(_msalSignInAuthority)
                    .Build();

                TokenCacheHelper.EnableSerialization(pca.UserTokenCache);

                var accounts = (await pca.GetAccountsAsync()).ToList();
                // Removes cached accounts whose Username equals this exact literal, so they are
                // never passed as the account hint below.
                foreach (var acct in accounts.Where(x => x.Username == "Missing from the token response").ToList())
                {
                    accounts.Remove(acct);
                }

                // WithAccount receives null when no account remains. Prompt.SelectAccount still
                // shows the account picker either way.
                AuthenticationResult result = await pca.AcquireTokenInteractive(_scopes)
                    .WithAccount(accounts.FirstOrDefault())
                    .WithPrompt(Prompt.SelectAccount)
                    .ExecuteAsync();

                // Both headers are set before returning, so a caller that resends right after
                // login uses the new token.
                _clientCache.SetAuthorizationHeader(result.AccessToken);
                _syncClient.SetAuthorizationHeader(result.AccessToken);
                return result;
            }
            catch (MsalClientException ex)
            {
                // A cancel is recognized only by the message text and returns null with the
                // headers unchanged. Every other client error is rethrown.
                if (ex.Message.Contains("User canceled authentication"))
                {
                    return null;
                }
                throw;
            }
        }

        /// <summary>
        /// Returns false when the cache holds no account, or more than one. In the second case
        /// every account is removed first. An exception from AcquireTokenSilent, such as
        /// MsalUiRequiredException, propagates rather than becoming false.
        /// </summary>
        public async Task<bool> SetTokenSilentlyAsync()
        {
            IPublicClientApplication pca = PublicClientApplicationBuilder.Create(_msalClientId)
                .WithB2CAuthority(_msalSignInAuthority)
                .Build();

            TokenCacheHelper.EnableSerialization(pca.UserTokenCache);

            var accounts = (await pca.GetAccountsAsync()).ToList();
            if (accounts.Count() > 1)
            {
                foreach (var account in accounts)
                {
                    await pca.RemoveAsync(account);
                }
                return false;
            }

            var account2 = accounts.FirstOrDefault();
            if (account2 == null)
            {
                return false;
            }

            var authenticationResult = await pca.AcquireTokenSilent(_scopes, account2)
                    .ExecuteAsync();

            if (authenticationResult == null)
            {
                return false;
            }

            _clientCache.SetAuthorizationHeader(authenticationResult.AccessToken);
            _syncClient.SetAuthorizationHeader(authenticationResult.AccessToken);
            return true;
        }

        /// <summary>
        /// Follows the same account rules as SetTokenSilentlyAsync but returns the result without
        /// updating any header. It gives null where that method gives false.
        /// </summary>
        public async Task<AuthenticationResult> GetAuthenticationResult()
        {
            IPublicClientApplication pca = PublicClientApplicationBuilder.Create(_msalClientId)
                .WithB2CAuthority(_msalSignInAuthority)
                .Build();

            TokenCacheHelper.EnableSerialization(pca.UserTokenCache);

            var accounts = (await pca.GetAccountsAsync()).ToList();
            if (accounts.Count() > 1)
            {
                foreach (var account in accounts)
                {
                    await pca.RemoveAsync(account);
                }
                return null;
            }

            var account2 = accounts.FirstOrDefault();
            if (account2 == null)
            {
                return null;
            }

            return await pca.AcquireTokenSilent(_scopes, account2)
                    .ExecuteAsync();
        }

        /// <summary>
        /// Takes the part of ObjectId before the first '.' and checks whether it ends with the
        /// lowercased policy. For example, "abc-b2c_1_signin.xyz" matches policy "B2C_1_SignIn",
        /// but an uppercase identifier never matches.
        /// </summary>
        private IAccount GetUserByPolicy(System.Collections.Generic.IEnumerable<IAccount> accounts, string policy)
        {
            foreach (var account in accounts)
            {
                var userIdentifier = account.HomeAccountId.ObjectId.Split('.')[0];
                if (userIdentifier.EndsWith(policy.ToLower())) return account;
            }

            return null;
        }
    }

    /// <summary>
    /// Source: https://aka.ms/msal-net-3-token-cache-serialization
    /// Purpose: Implements file based persistence for msal
    /// </summary>
    public static class TokenCacheHelper
    {
        /// <summary>
        /// The static initializer calls ToString on the "DataDirectory" AppDomain value. That value
        /// must therefore be set before this class is first used, or type initialization fails.
        /// </summary>
        public static string CacheFilePath = System.IO.Path.Combine(AppDomain.CurrentDomain.GetData("DataDirectory").ToString(), "AirSuite.msalcache2.txt");
        /// <summary>
        /// Serializes file reads and writes between the cache callbacks of all
        /// PublicClientApplication instances in the process.
        /// </summary>
        private static readonly object FileLock = new object();

        /// <summary>
        /// Runs before MSAL reads the cache. It loads and DPAPI-decrypts the file under the current
        /// Windows user, or passes null for an empty cache when no file exists.
        /// </summary>
        private static void BeforeAccessNotification(TokenCacheNotificationArgs args)
        {
            lock (FileLock)
            {
                args.TokenCache.DeserializeMsalV3(System.IO.File.Exists(CacheFilePath)
                        ? ProtectedData.Unprotect(System.IO.File.ReadAllBytes(CacheFilePath), null, DataProtectionScope.CurrentUser)
                        : null);
            }
        }

        /// <summary>
        /// Writes only when MSAL reports a change, encrypting with the same CurrentUser scope so
        /// that the same user can decrypt it later.
        /// </summary>
        private static void AfterAccessNotification(TokenCacheNotificationArgs args)
        {
            if (args.HasStateChanged)
            {
                lock (FileLock)
                {
                    System.IO.File.WriteAllBytes(CacheFilePath, ProtectedData.Protect(args.TokenCache.SerializeMsalV3(), null, DataProtectionScope.CurrentUser));
                }
            }
        }

        /// <summary>
        /// Source: https://aka.ms/msal-net-3-token-cache-serialization
        /// Initializes the cache serilization.
        /// </summary>
        /// <param name="tokenCache">Cache for the token.</param>
        public static void EnableSerialization(ITokenCache tokenCache)
        {
            // Must be called on each new app's cache, since the callbacks attach to that one
            // ITokenCache instance.
            tokenCache.SetBeforeAccess(BeforeAccessNotification);
            tokenCache.SetAfterAccess(AfterAccessNotification);
        }
    }
}
