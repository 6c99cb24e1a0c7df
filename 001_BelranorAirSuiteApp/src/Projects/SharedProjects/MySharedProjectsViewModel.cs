using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using GalaSoft.MvvmLight;
using Belranor.AirSuite.Client;
using Belranor.AirSuite.Repository.Projects;
using Belranor.AirSuite.Service.Services.Interfaces;
using Belranor.AirSuite.Service.Users;

namespace Belranor.AirSuite.App.Projects.SharedProjects
{
    /// <summary>
    /// The dashboard's list of projects the user has shared out, with the reviewer's status. A
    /// shared project stays locked for its owner (ShareProjectViewModel locks it) until the owner
    /// accepts the completed review or removes the share here.
    /// </summary>
    public class MySharedProjectsViewModel : ViewModelBase
    {
        private readonly IAirSuiteClient _client;
        private readonly ISharedProjectRepository _sharedProjectRepository;
        private readonly IAuthenticationHelper _authenticationHelper;
        private readonly IUserActivityService _userActivityService;

        public MySharedProjectsViewModel(IAirSuiteClient client, ISharedProjectRepository sharedProjectRepository,
            IAuthenticationHelper authenticationHelper, IUserActivityService userActivityService)
        {
            _client = client;
            _sharedProjectRepository = sharedProjectRepository;
            _authenticationHelper = authenticationHelper;
            _userActivityService = userActivityService;
        }

        public ObservableCollection<MySharedProjectViewModel> MySharedProjects { get; } = new ObservableCollection<MySharedProjectViewModel>();

        /// <summary>
        /// Lists the statuses the web API holds for the user's shared projects.
        /// </summary>
        public async Task LoadAsync()
        {
            MySharedProjects.Clear();
            var statuses = await _client.GetProjectUserStatusesAsync();
            if (statuses == null)
            {
                return;
            }

            foreach (var status in statuses)
            {
                var item = new MySharedProjectViewModel(status);
                item.AcceptClicked += OnProjectClosed;
                item.RemoveClicked += OnProjectClosed;
                MySharedProjects.Add(item);
            }
        }

        /// <summary>
        /// Accepting a completed review and removing a share both end the share for the owner:
        /// the project is unlocked locally and leaves the list.
        /// </summary>
        private async void OnProjectClosed(object sender, MySharedProjectViewModel item)
        {
            try
            {
                var profile = _authenticationHelper.GetCachedUserProfile();
                await _sharedProjectRepository.UnlockProjectAsync(item.ProjectId, profile.Id);
                MySharedProjects.Remove(item);
            }
            catch (Exception ex)
            {
                _userActivityService.TrackException(ex);
            }
            finally
            {
                item.IsInProgress = false;
            }
        }
    }
}
