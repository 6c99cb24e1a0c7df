using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using GalaSoft.MvvmLight;
using Belranor.AirSuite.Client;
using Belranor.AirSuite.Repository.Interfaces;
using Belranor.AirSuite.Repository.Projects;
using Belranor.AirSuite.Service.Blobs;
using Belranor.AirSuite.Service.Services.Interfaces;
using Belranor.AirSuite.Service.Users;

namespace Belranor.AirSuite.App.Projects.SharedProjects
{
    /// <summary>
    /// The dashboard's list of projects the user has shared out, with the reviewer's status. A
    /// shared project stays locked for its owner (ShareProjectViewModel locks it) until the owner
    /// accepts the completed review (taking the reviewer's copy in) or removes the share here.
    /// </summary>
    public class MySharedProjectsViewModel : ViewModelBase
    {
        private readonly IAirSuiteClient _client;
        private readonly ISharedProjectRepository _sharedProjectRepository;
        private readonly IAuthenticationHelper _authenticationHelper;
        private readonly IUserActivityService _userActivityService;
        private readonly IProjectService _projectService;
        private readonly ICustomerRepository _customerRepository;
        private readonly IFileDownloader _fileDownloader;

        public MySharedProjectsViewModel(IAirSuiteClient client, ISharedProjectRepository sharedProjectRepository,
            IAuthenticationHelper authenticationHelper, IUserActivityService userActivityService,
            IProjectService projectService, ICustomerRepository customerRepository, IFileDownloader fileDownloader)
        {
            _client = client;
            _sharedProjectRepository = sharedProjectRepository;
            _authenticationHelper = authenticationHelper;
            _userActivityService = userActivityService;
            _projectService = projectService;
            _customerRepository = customerRepository;
            _fileDownloader = fileDownloader;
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
                item.AcceptClicked += OnAcceptClicked;
                item.RemoveClicked += OnProjectClosed;
                MySharedProjects.Add(item);
            }
        }

        /// <summary>
        /// The share is closed only once the reviewer's copy is in; a failure leaves it listed.
        /// </summary>
        private async void OnAcceptClicked(object sender, MySharedProjectViewModel item)
        {
            try
            {
                await AcceptReviewAsync(item);
                OnProjectClosed(sender, item);
            }
            catch (Exception ex)
            {
                _userActivityService.TrackException(ex);
                item.IsInProgress = false;
            }
        }

        /// <summary>
        /// The reviewer's copy, which CompleteProjectReviewAsync uploaded and named as
        /// CopiedProjectId, is copied under the owner's project id, customer and profile and synced
        /// over the owner's project (its calculators and simulators stay), and its data files are
        /// fetched into the project's folder, as SharedProjectsViewModel brings a shared project in.
        /// </summary>
        private async Task AcceptReviewAsync(MySharedProjectViewModel item)
        {
            var project = await _projectService.Get(item.ProjectId);
            var customer = await _customerRepository.GetAsync(project.CustomerId);
            var reviewed = (await _client.GetProjectAsync(item.CopiedProjectId)).Copy(project.Id);
            reviewed.CustomerId = project.CustomerId;
            reviewed.UserProfileId = project.UserProfileId;

            await _projectService.FullSyncAsync(reviewed);
            await _fileDownloader.DownloadProjectFilesAsync(customer.Name, reviewed.Name, item.CopiedProjectId, project.Id, reviewed.AirAudit.DataFiles);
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
