/*
 * Backs the main dashboard. Its loaded command loads the user profile and the local caches, tries
 * a silent token refresh and checks the local version against the server's list. Only when that
 * check passes does it start background sync and load the shared project lists. The view model
 * also holds the text and flags the dashboard binds to: token expiry, version status and an
 * authentication message. It serves the page's token refresh by running the login flow and then
 * updating the expiry text.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Microsoft.Identity.Client;
using Microsoft.Practices.ServiceLocation;
using Belranor.AirSuite.App.Controls.Dashboards;
using Belranor.AirSuite.App.Login;
using Belranor.AirSuite.App.Navigation;
using Belranor.AirSuite.App.Projects.SharedProjects;
using Belranor.AirSuite.Client;
using Belranor.AirSuite.Client.Authentication;
using Belranor.AirSuite.Core.AuthModels;
using Belranor.AirSuite.Core.DashboardModels;
using Belranor.AirSuite.Repository.Interfaces;
using Belranor.AirSuite.Service.Audits.AuditDataMigrations;
using Belranor.AirSuite.Service.Blobs;
using Belranor.AirSuite.Service.Compressors;
using Belranor.AirSuite.Service.Services.Interfaces;
using Belranor.AirSuite.Service.Sync;
using Belranor.AirSuite.Service.Users;
using Belranor.AirSuite.Service.Utilities;

namespace Belranor.AirSuite.App.Dashboards
{
    public class MainDashboardViewModel : ViewModelBase
    {
        private readonly IUnitCache _unitCache;
        private readonly IUserSettingsCache _userSettingsCache;
        private readonly IBelranorLibraryCache _libraryCache;
        private readonly IUserTokenRepository _userTokenRepository;
        private readonly IAuthenticationHelper _authenticationHelper;
        private readonly ILibraryCompressorCache _libraryCompressorCache;
        private readonly ILibraryUtilityCache _libraryUtilityCache;
        private readonly IAirSuiteClient _client;
        private readonly IMsalAuthenticationService _msalAuthenticationService;
        private readonly IFrameNavigationService _navigationService;
        private readonly IUserActivityService _activityService;
        private readonly IAuditMigrator _auditMigrator;
        private readonly IBackgroundSyncWorker _backgroundSyncWorker;


        /// <summary>
        /// Resolves the four child view models from the service locator and stores the injected
        /// services. Any exception is reported to the activity service and then rethrown, so
        /// construction still fails.
        /// </summary>
        public MainDashboardViewModel(IUnitCache unitCache,
            IUserSettingsCache userSettingsCache, 
            IBelranorLibraryCache libraryCache, 
            IUserTokenRepository userTokenRepository, 
            IAuthenticationHelper authenticationHelper,
            Repository.DashboardRepositories.IAirSuiteVersionRepository airSuiteVersionRepository, 
            IAirSuiteClient client,
            ILibraryCompressorCache libraryCompressorCache,
            ILibraryUtilityCache libraryUtilityCache,
            IMsalAuthenticationService msalAuthenticationService,
            IFrameNavigationService navigationService,
            ISyncService syncService,
            IUserActivityService activityService,
            IAuditMigrator auditMigrator,
            IBackgroundSyncWorker backgroundSyncWorker,
            IFileUploader fileUploader,
            IUserActivityService userActivityService)
        {
            try
            {
                SelectedProjectViewModel = ServiceLocator.Current.GetInstance<SelectedProjectViewModel>();
                LoginViewModel = ServiceLocator.Current.GetInstance<LoginViewModel>();
                SharedProjectsViewModel = ServiceLocator.Current.GetInstance<SharedProjectsViewModel>();
                MySharedProjectsViewModel = ServiceLocator.Current.GetInstance<MySharedProjectsViewModel>();
                _unitCache = unitCache;
                _userSettingsCache = userSettingsCache;
                _libraryCache = libraryCache;
                _userTokenRepository = userTokenRepository;
                _authenticationHelper = authenticationHelper;
                _client = client;
                _libraryCompressorCache = libraryCompressorCache;
                _libraryUtilityCache = libraryUtilityCache;
                _msalAuthenticationService = msalAuthenticationService;
                _navigationService = navigationService;
                _activityService = activityService;
                _auditMigrator = auditMigrator;
                _backgroundSyncWorker = backgroundSyncWorker;
            }
            catch (Exception ex)
            {
                userActivityService.TrackException(ex);
                throw;
            }


        }

        public SharedProjectsViewModel SharedProjectsViewModel { get; set; }
        public MySharedProjectsViewModel MySharedProjectsViewModel { get; set; }

        public SelectedProjectViewModel SelectedProjectViewModel { get; set; }
        public LoginViewModel LoginViewModel { get; set; }

        /// <summary>
        /// Display text for the active key's expiry, written only by SetExpirationDateAsync.
        /// </summary>
        private string _tokenExpirationDate;
        public string TokenExpirationDate
        {
            get => _tokenExpirationDate;
            set => Set(ref _tokenExpirationDate, value);
        }


        /// <summary>
        /// Set to true only through SetAuthenticationMessage, and nothing in this class sets it
        /// back to false.
        /// </summary>
        private bool _hasAuthenticationMessage;
        public bool HasAuthenticationMessage
        {
            get => _hasAuthenticationMessage;
            set => Set(ref _hasAuthenticationMessage, value);
        }
        private string _authenticationMessage;
        public string AuthenticationMessage
        {
            get => _authenticationMessage;
            set => Set(ref _authenticationMessage, value);
        }

        private RelayCommand _viewRecentTeamActivity;
        /// <summary>
        /// Created on first access and reused afterwards, so bindings always get the same command
        /// instance.
        /// </summary>
        public RelayCommand ViewRecentTeamActivity => _viewRecentTeamActivity ?? (
                                                          _viewRecentTeamActivity = new RelayCommand(async () => {
                                                              await Task.Run((() =>
                                                              {
                                                                  return;
                                                              }));
                                                          }));

        private RelayCommand _viewProjectsForReview;
        public RelayCommand ViewProjectsForReview => _viewProjectsForReview ?? (
                                                         _viewProjectsForReview = new RelayCommand(async () => {
                                                             await Task.Run((() =>
                                                             {
                                                                 return;
                                                             }));
                                                         }));

        private RelayCommand _loadedCommand;
        /// <summary>
        /// The steps run in sequence: profile, audit migration start, caches, expiry text, silent
        /// token, version check. The background sync worker and the shared project lists come only
        /// after the version check passes.
        /// </summary>
        public RelayCommand LoadedCommand => _loadedCommand ?? (
                                                  _loadedCommand = new RelayCommand(async () =>
                                                  {
                                                      await _authenticationHelper.LoadUserProfileAsync();
                                                      _auditMigrator.Start();
                                                      
                                                      await _unitCache.LoadAsync();
                                                      await _userSettingsCache.LoadAsync();
                                                      await _libraryCache.LoadAsync();
                                                      await _libraryCompressorCache.LoadAsync();
                                                      // Runs after the caches and before the silent token
                                                      // attempt, so the expiry shown comes from the token
                                                      // stored before that attempt.
                                                      await SetExpirationDateAsync();
                                                      await _libraryUtilityCache.LoadAsync();

                                                      try
                                                      {
                                                          // MSAL failures are tracked and any other failure is
                                                          // dropped. Either way loading continues to the
                                                          // version check.
                                                          await _msalAuthenticationService.SetTokenSilentlyAsync();
                                                      }
                                                      catch (MsalException ex)
                                                      {
                                                          _activityService.TrackException(ex);
                                                      }
                                                      catch (Exception)
                                                      {
                                                      }
                                                      

                                                      // A false result means the frame was sent to the
                                                      // old-version page. Loading stops there, so sync
                                                      // never starts and the shared projects are not
                                                      // loaded.
                                                      if (!await CheckVersionAsync())
                                                      {
                                                          return;
                                                      }
                                                      
                                                      _backgroundSyncWorker.Start();
                                                      await SharedProjectsViewModel.LoadAsync();
                                                      await MySharedProjectsViewModel.LoadAsync();

                                                      
                                                  }));

        

        /// <summary>
        /// Returns false only when the local version is outdated, after navigating away. Any
        /// exception is tracked and yields true, so a failed server call or an unparsable version
        /// string does not block the app; this includes int.Parse failing on a version with fewer
        /// than three numeric parts.
        /// </summary>
        private async Task<bool> CheckVersionAsync()
        {
            try
            {
                var localVersion = UserActivityService.AirSuiteVersion;
                var versions = await _client.GetAirSuiteVersion();

                // With no version data from the server, nothing is checked and the app continues.
                if (versions == null || !versions.Any())
                {
                    return true;
                }

                // The first entry in the returned list is used as the server's current version.
                var serverVersion = versions.First().VersionNumber;
                var isLocalVersionGreater = IsLocalVersionGreaterThanServerVersion(serverVersion, localVersion);

                // For example, server 2.1.0 with local 2.0.5 gives true because the versions
                // differ and local is not greater. Local 2.2.0 gives false because local is
                // greater.
                IsNewVersionAvailable = serverVersion != localVersion && !isLocalVersionGreater;

                AirSuiteVersion currentVersion = versions.FirstOrDefault(x => x.VersionNumber == localVersion);

                if (currentVersion != null)
                {
                    // An end date in year 9999 is not treated as an expiry. Any other end date for
                    // the local version is shown and sets the expiring flag.
                    if (currentVersion.EndDate.Year < 9999)
                    {
                        VersionExpirationDate = currentVersion.EndDate;
                        IsVersionExpiring = true; 
                    }
                }
                // Blocks only when the local version is missing from the list and is not newer
                // than the first entry. With the list 2.1.0 and 2.0.5: local 2.0.3 navigates and
                // returns false, local 2.0.5 is listed and passes, and local 2.2.0 is newer and
                // passes.
                if (versions.All(x => x.VersionNumber != localVersion) && !isLocalVersionGreater)
                {
                    _navigationService.NavigateTo("OldVersion");
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                ServiceLocator.Current.GetInstance<IUserActivityService>().TrackException(ex);
                return true;
            }
        }

        private bool IsLocalVersionGreaterThanServerVersion(string serverVersion, string localVersion)
        {
            var serverNb = serverVersion.Split('.');
            var localNb = localVersion.Split('.');

            var serverMajor = int.Parse(serverNb[0]);
            var serverMinor = int.Parse(serverNb[1]);
            var serverPatch = int.Parse(serverNb[2]);
            var serverBuild = serverNb.Length == 4 ? int.Parse(serverNb[3]) : 0;

            var localMajor = int.Parse(localNb[0]);
            var localMinor = int.Parse(localNb[1]);
            var localPatch = int.Parse(localNb[2]);
            var localBuild = localNb.Length == 4 ? int.Parse(localNb[3]) : 0;

            // Each later check requires every higher part to be equal. So local 3.3.9 against
            // server 3.4.0 returns false even though patch 9 is larger.
            if (localMajor > serverMajor)
            {
                return true;
            }
            if (localMajor == serverMajor && localMinor > serverMinor)
            {
                return true;
            }
            if (localMajor == serverMajor && localMinor == serverMinor && localPatch > serverPatch)
            {
                return true;
            }
            if (localMajor == serverMajor && localMinor == serverMinor && localPatch == serverPatch && localBuild > serverBuild)
            {
                return true;
            }

            return false;
        }


        private bool _isNewVersionAvailable;
        public bool IsNewVersionAvailable
        {
            get => _isNewVersionAvailable;
            set => Set(ref _isNewVersionAvailable, value);
        }

        private bool _isVersionExpiring;
        public bool IsVersionExpiring
        {
            get => _isVersionExpiring;
            set => Set(ref _isVersionExpiring, value);
        }

        private DateTime _versionExpirationDate;
        public DateTime VersionExpirationDate
        {
            get => _versionExpirationDate;
            set => Set(ref _versionExpirationDate, value);
        }


        /// <summary>
        /// Runs the login flow through the shared login view model and then refreshes the expiry
        /// text so the dashboard shows the new key's date. The page treats a null or unauthorized
        /// profile as needing a fresh login.
        /// </summary>
        public async Task<UserProfile> RefreshUserToken()
        {
            var res = await LoginViewModel.LogInAsync();

            await SetExpirationDateAsync();

            return res.UserProfile;
        }


        public async Task SetExpirationDateAsync()
        {
            var token = await _userTokenRepository.GetActiveTokenAsync();
            // When no active token exists, the previous expiry text is left unchanged.
            if (token != null)
            {
                // Formats the date as two-digit month, two-digit day and four-digit year after a
                // fixed prefix.
                TokenExpirationDate = $"Key Expires {token.ExpiresOn:MM/dd/yyyy}";
            }
        }

        /// <summary>
        /// Sets the text and the flag together so the bound view shows the message at once.
        /// </summary>
        public void SetAuthenticationMessage(string message)
        {
            AuthenticationMessage = message;
            HasAuthenticationMessage = true;
        }
    }
}
