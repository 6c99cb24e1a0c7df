/*
 * Signs users in and up against Azure AD B2C through MSAL, and holds the message shown on the
 * login page. The constructor reads MSAL settings from app config and builds the sign-in and
 * sign-up authority URLs. LogInAsync delegates token acquisition to the MSAL authentication
 * service and fetches the AirSuite user. On a first sign-in it saves a local profile, then stores
 * a token record and the user's email. SignUpAsync builds its own public client for the sign-up
 * policy, prompts interactively and puts the access token into the auth headers of the cache and
 * sync clients.
 */
using GalaSoft.MvvmLight;
using Microsoft.Identity.Client;
using Belranor.AirSuite.Client;
using Belranor.AirSuite.Client.Authentication;
using Belranor.AirSuite.Core.AuthModels;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Repository.Data;
using Belranor.AirSuite.Service.Services.Interfaces;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Threading.Tasks;

namespace Belranor.AirSuite.App.Login
{
    public class LoginViewModel : ViewModelBase
	{
        private readonly string _msalSignInPolicy;
        private readonly string _msalSignUpPolicy;
        private readonly string _msalClientId;
        private readonly string _msalSignInAuthority;
        private readonly string _msalSignUpAuthority;
        private readonly string[] _scopes;

        private readonly IAirSuiteClient _client;
        private readonly IClientCache _clientCache;
        private readonly IAirSuiteSyncClient _syncClient;
        private readonly IAuthenticationHelper _authenticationHelper;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IUserProfileService _userProfileService;
        private readonly IMsalAuthenticationService _msalAuthenticationService;
        private string _loginMessage;
        private bool _authenticationInProgress;

		public LoginViewModel(IAirSuiteClient client, 
            IAuthenticationHelper authenticationHelper, 
            IUserProfileService userProfileService,
            IMsalAuthenticationService msalAuthenticationService,
            IUnitOfWork unitOfWork,
            IAirSuiteSyncClient syncClient,
            IClientCache clientCache)
		{
			_client = client;
			_authenticationHelper = authenticationHelper;
			_userProfileService = userProfileService;
			_msalAuthenticationService = msalAuthenticationService;
			_unitOfWork = unitOfWork;
			_syncClient = syncClient;
			_clientCache = clientCache;

			_msalSignInPolicy = ConfigurationManager.AppSettings["MsalSignInPolicy"];
            _msalSignUpPolicy = ConfigurationManager.AppSettings["MsalSignUpPolicy"];
            var msalBaseTenant = ConfigurationManager.AppSettings["MsalBaseTenant"];
            _msalClientId = ConfigurationManager.AppSettings["MsalClientId"];
            var msalReadScope = ConfigurationManager.AppSettings["MsalReadScope"];
            var msalBaseAuthority = ConfigurationManager.AppSettings["MsalBaseAuthority"];
            // Built as base authority + tenant + "/" + policy: base "B", tenant "T", policy "P"
            // give "BT/P". The base must end with its own separator, because nothing is inserted
            // before the tenant. A missing setting concatenates as empty.
            _msalSignInAuthority = msalBaseAuthority + msalBaseTenant + "/" + _msalSignInPolicy;
            _msalSignUpAuthority = msalBaseAuthority + msalBaseTenant + "/" + _msalSignUpPolicy;
            // Only one scope is requested; a missing setting gives an array that holds null.
            _scopes = new [] { msalReadScope };
		}

        public bool AuthenticationInProgress
        {
            get => _authenticationInProgress;
            // Set raises PropertyChanged only when the value actually changes.
            set => Set(ref _authenticationInProgress, value);
        }

        public string LoginMessage
        {
            get => _loginMessage;
            set => Set(ref _loginMessage, value);
        }

        internal async Task<bool> SignUpAsync()
        {
            var app1 = PublicClientApplicationBuilder.Create(_msalClientId)
                .WithB2CAuthority(_msalSignUpAuthority)
                .Build();

            // The app's user token cache is hooked to TokenCacheHelper before any token is
            // acquired through it.
            TokenCacheHelper.EnableSerialization(app1.UserTokenCache);
            var authResult1 = await app1.AcquireTokenInteractive(_scopes)
                                        .WithPrompt(Prompt.ForceLogin)
                                        .ExecuteAsync();

            _clientCache.SetAuthorizationHeader(authResult1.AccessToken);
            _syncClient.SetAuthorizationHeader(authResult1.AccessToken);
            // Returns true whenever a token is obtained; cancellations and failures arrive as
            // exceptions handled by the page.
            return true;
        }

        public async Task<UserProfileResponse> LogInAsync()
        {
            var tokenResult = await _msalAuthenticationService.LoginAsync();
            // A null token result is reported to the page as a user cancellation.
            if (tokenResult == null) { return UserProfileResponse.CreateCancelledResponse(); }

            var response = await _client.GetAirSuiteUser();

            // Error and not-found responses are passed back without any local writes.
            if (response.IsError || response.IsNotFound)
            {
                return response;
            }

            var userProfile = await _unitOfWork.UserProfiles.GetByObjectIdAsync(response.UserProfile.ObjectId);
            // No local profile exists for this ObjectId yet, so one is saved with an empty
            // customer list.
            if (userProfile is null)
            {
                var initCollection = new List<Customer>();
                response.UserProfile.Customers = initCollection;
                await _userProfileService.SaveAsync(response.UserProfile);
            }
            
            // An authorized user's token expires when MSAL says it does. An unauthorized user gets
            // DateTime.MinValue, a record that is already expired.
            var token = response.UserProfile.IsAuthorized
                ? new UserToken(response.UserProfile.ObjectId, tokenResult.ExpiresOn)
                : new UserToken(response.UserProfile.ObjectId, DateTime.MinValue);
            
            await _unitOfWork.UserTokens.SaveAsync(token);
            _authenticationHelper.SetEmail(response.UserProfile.Email);
            return response;
        }

        /// <summary>
        /// Both message setters assign the same LoginMessage property.
        /// </summary>
        public void UpdateLoginMessage(string message)
        {
            LoginMessage = message;
        }

        public void SetAuthenticationMessage(string message)
        {
            LoginMessage = message;
        }
    }
}
