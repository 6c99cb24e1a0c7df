/*
 * Drives sharing the current project by email. LoadedCommand captures the id and name of the
 * container's first project. Each text change runs CheckEmailAsync, which checks the format, asks
 * the client whether the address belongs to an existing user and caches positive answers.
 * IsExistingUser feeds CanSave and the share command's enabled state. ShareProjectAsync saves the
 * project to the server, posts the share, locks the project locally, clears the container and
 * navigates to "Projects", and reports each failure through SharingError.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Mail;
using System.Threading.Tasks;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Microsoft.Practices.ServiceLocation;
using Belranor.AirSuite.App.Navigation;
using Belranor.AirSuite.App.Projects.Controls;
using Belranor.AirSuite.Client;
using Belranor.AirSuite.Core.Projects;
using Belranor.AirSuite.Core.Users;
using Belranor.AirSuite.Repository.Data;
using Belranor.AirSuite.Repository.Projects;
using Belranor.AirSuite.Service.Services.Interfaces;
using Belranor.AirSuite.Service.Users;

namespace Belranor.AirSuite.App.Projects.SharedProjects
{
    public class ShareProjectViewModel : ViewModelBase
    {
        private readonly IProjectContainer _projectContainer;
        private readonly IAirSuiteClient _client;
        private Guid _projectId;
        private readonly IUserActivityService _userActivityService;
        private readonly ISharedProjectRepository _sharedProjectRepository;
        private readonly IAuthenticationHelper _authenticationHelper;
        private readonly IFrameNavigationService _navigationService;
        private HashSet<string> _validEmails;
        private string _projectName;
        private string _shareToEmail;
        private string _customMessage;
        private bool _isValidEmailAddress;
        private bool _isExistingUser;
        private bool _canSave;
        private RelayCommand _loadedCommand;
        private RelayCommand _shareProjectCommand;
        private string _sharingError;
        private bool _isInProgress;


        public ShareProjectViewModel(IProjectContainer projectContainer, 
                                     IAirSuiteClient client,
                                     IUserActivityService userActivityService, 
                                     ISharedProjectRepository sharedProjectRepository,
                                     IAuthenticationHelper authenticationHelper,
                                     IFrameNavigationService navigationService
                                     )
        {
            _projectContainer = projectContainer;
            _client = client;
            _userActivityService = userActivityService;
            _sharedProjectRepository = sharedProjectRepository;
            _authenticationHelper = authenticationHelper;
            _navigationService = navigationService;
            IsValidEmailAddress = false;
            // Resolved from the global service locator rather than passed to the constructor.
            SelectedCustomerViewModel = ServiceLocator.Current.GetInstance<SelectedCustomerViewModel>();
            _validEmails = new HashSet<string>();
        }

        public SelectedCustomerViewModel SelectedCustomerViewModel { get; set; }
        

        public string ProjectName
        {
            get => _projectName;
            set => Set(ref _projectName, value);
        }

        public string ShareToEmail
        {
            get => _shareToEmail;
            set => Set(ref _shareToEmail, value);
        }

        public string CustomMessage
        {
            get => _customMessage;
            set => Set(ref _customMessage, value);
        }

        public bool IsValidEmailAddress
        {
            get => _isValidEmailAddress;
            set => Set(ref _isValidEmailAddress, value);
        }

        public bool IsExistingUser
        {
            get => _isExistingUser;
            set
            {
                // Set returns true only on an actual change, so CanSave is recomputed only then.
                if(Set(ref _isExistingUser, value))
                    CanShareProject();
            }
        }

        public bool CanSave
        {
            get => _canSave;
            set
            {
                // Raising CanExecuteChanged makes the command call CanShareProject again, which
                // assigns the same value. Set then returns false, which ends the cycle.
                if(Set(ref _canSave, value))
                    ShareProjectCommand.RaiseCanExecuteChanged();
            }
        }

        public RelayCommand LoadedCommand
        {
            get
            {
                // Created once and cached. First() throws InvalidOperationException if the
                // container holds no project.
                return _loadedCommand ?? (_loadedCommand = new RelayCommand(async () =>
                {
                    // _projectId, not the project read later, is what the share post and the lock
                    // use.
                    _projectId = _projectContainer.Project.First().Id;
                    ProjectName = _projectContainer.Project.First().Name;
                }));
            }
        }

     

        public RelayCommand ShareProjectCommand
        {
            get
            {
                // The async lambda is void-returning to the command, so ShareProjectAsync handles
                // its own exceptions.
                return _shareProjectCommand ?? (_shareProjectCommand = new RelayCommand(async () =>
                    {
                        await ShareProjectAsync();

                    }, CanShareProject));
            }
        }

        /// <summary>
        /// Used as the command's CanExecute, and it writes CanSave as a side effect. The result
        /// always equals IsExistingUser.
        /// </summary>
        public bool CanShareProject()
        {
            CanSave = IsExistingUser;
            return CanSave;
        }

        private async Task ShareProjectAsync()
        {
            // A second click while a share is running returns at once.
            if (IsInProgress)
                return;

            try
            {
                IsInProgress = true;
                SharingError = string.Empty;

                var project = _projectContainer.Project.First();

                // An exact name match refuses the project before any database or network work.
                if (project.Name == "AirSuite Demo Project")
                {
                    SharingError = "The demo project cannot be shared.";
                    return;
                }

                // The context and unit of work are created directly, not resolved from the
                // container, and are disposed when the block ends.
                using (var uow = new UnitOfWork(new BelranorDataContext()))
                {
                    var dbProject = await uow.Projects.GetAsync(project.Id);

                    var isSaved = await _client.SaveProjectAsync(dbProject);

                    // A null save result is the only case treated as "not synced", and it stops
                    // before the share is posted.
                    if(isSaved == null)
                    {
                        SharingError = "Project must be synced before saving.";
                        return;
                    }

                    SharedProjectPost sharedProject = new SharedProjectPost(_projectId, ShareToEmail, CustomMessage);

                    var shareResult = await _client.AddSharedProjectAsync(sharedProject);

                    if (!shareResult)
                    {
                        SharingError = "Unable to share project. Try again, or contact support for assistance.";
                        return;
                    }

                    // The lock runs only after the server accepted the share, so a rejected share
                    // leaves the project unlocked.
                    var profile = _authenticationHelper.GetCachedUserProfile();

                    await _sharedProjectRepository.LockProjectAsync(_projectId, profile.Id);

                    // The container is cleared before navigating away.
                    _projectContainer.Set(null, null);

                    _navigationService.NavigateTo("Projects");
                }
            }
            catch (Exception e)
            {
                // Any exception gets the same message, including one from the lock or navigation
                // after a successful share.
                SharingError = "Unable to share project. Try again, or contact support for assistance.";
                _userActivityService.TrackException(e);
            }
            finally
            {
                // This also runs on the early returns above, so the busy flag is always cleared.
                IsInProgress = false;
            }
        }

        public string SharingError
        {
            get => _sharingError;
            set => Set(ref _sharingError, value);
        }

        public bool IsInProgress
        {
            get => _isInProgress;
            set => Set(ref _isInProgress, value);
        }





        /// <summary>
        /// Checks run cheapest first: blank input, then format, then the cache, then a network
        /// call. For "bob@" the MailAddress constructor throws, IsValid returns false and
        /// IsExistingUser becomes false with no request.
        /// </summary>
        public async Task CheckEmailAsync()
        {
            try
            {
                if (string.IsNullOrWhiteSpace(ShareToEmail))
                {
                    IsExistingUser = false;
                    return;
                }

                IsValidEmailAddress = IsValid(ShareToEmail);

                if (!IsValidEmailAddress)
                {
                    IsExistingUser = false;
                    return;
                }
                // A cached address skips the network call.
                if (_validEmails.Contains(ShareToEmail))
                {
                    IsExistingUser = true;
                    return;
                }

                string email = ShareToEmail;

                // Only TaskCanceledException is caught here. Other exceptions reach the caller,
                // which is the page's async void handler.
                ExistingUser user = await _client.GetExistingUserAsync(email);

                if(user.Exists && !_validEmails.Contains(email))
                {
                    _validEmails.Add(email);
                }

                if (email != ShareToEmail)
                    return;

                IsExistingUser = user.Exists;
            }
            catch (TaskCanceledException e)
            {
                // A canceled lookup is logged as an event, and IsExistingUser keeps its previous
                // value.
                _userActivityService.Event($"TaskCanceledException:CheckEmailAsync: {e.Message}","CheckEmailAsync");
            }
        }

        

        
        /// <summary>
        /// Only FormatException is caught. Null or empty input would raise argument exceptions, but
        /// CheckEmailAsync filters blank text before calling.
        /// </summary>
        public bool IsValid(string emailaddress)
        {
            try
            {
                MailAddress m = new MailAddress(emailaddress);

                return true;
            }
            catch (FormatException)
            {
                return false;
            }
        }
    }
}
