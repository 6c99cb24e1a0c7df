using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using GalaSoft.MvvmLight;
using Belranor.AirSuite.Client;
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Core.Projects;
using Belranor.AirSuite.Repository.Interfaces;
using Belranor.AirSuite.Repository.Projects;
using Belranor.AirSuite.Service.Blobs;
using Belranor.AirSuite.Service.Services.Interfaces;
using Belranor.AirSuite.Service.Users;

namespace Belranor.AirSuite.App.Projects.SharedProjects
{
    /// <summary>
    /// The dashboard's list of projects other users have shared with this user for review.
    /// Accepting one stores a copy locally with its data files; declining tells the web API.
    /// </summary>
    public class SharedProjectsViewModel : ViewModelBase
    {
        private const string SharedProjectsCustomerName = "Shared Projects";
        private readonly IAirSuiteClient _client;
        private readonly ISharedProjectMappingRepository _sharedProjectMappingRepository;
        private readonly ICustomerRepository _customerRepository;
        private readonly IProjectService _projectService;
        private readonly IFileDownloader _fileDownloader;
        private readonly IAuthenticationHelper _authenticationHelper;
        private readonly IUserActivityService _userActivityService;

        public SharedProjectsViewModel(IAirSuiteClient client, ISharedProjectMappingRepository sharedProjectMappingRepository,
            ICustomerRepository customerRepository, IProjectService projectService, IFileDownloader fileDownloader,
            IAuthenticationHelper authenticationHelper, IUserActivityService userActivityService)
        {
            _client = client;
            _sharedProjectMappingRepository = sharedProjectMappingRepository;
            _customerRepository = customerRepository;
            _projectService = projectService;
            _fileDownloader = fileDownloader;
            _authenticationHelper = authenticationHelper;
            _userActivityService = userActivityService;
        }

        public ObservableCollection<SharedProjectViewModel> SharedProjects { get; } = new ObservableCollection<SharedProjectViewModel>();

        /// <summary>
        /// Lists the projects shared with the user, leaving out those already accepted (mapped
        /// to a local copy).
        /// </summary>
        public async Task LoadAsync()
        {
            SharedProjects.Clear();
            var sharedProjects = await _client.GetSharedProjectsAsync();
            if (sharedProjects == null)
            {
                return;
            }

            var acceptedProjectIds = (await _sharedProjectMappingRepository.GetAsync()).Select(x => x.OriginalProjectId).ToList();
            foreach (var sharedProject in sharedProjects.Where(x => !acceptedProjectIds.Contains(x.ProjectId)))
            {
                var item = new SharedProjectViewModel(sharedProject);
                item.AcceptClicked += OnAcceptClicked;
                item.RemoveClicked += OnRemoveClicked;
                SharedProjects.Add(item);
            }
        }

        private async void OnAcceptClicked(object sender, SharedProjectViewModel item)
        {
            try
            {
                await AcceptProjectAsync(item.ProjectId);
                SharedProjects.Remove(item);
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

        /// <summary>
        /// The review works on a copy with new ids under the user's "Shared Projects" customer (a
        /// placeholder made at the first accept), which the sync does not push and the projects page
        /// adds nothing to. The mapping pairs the copy with the original for
        /// ProjectsViewModel.CompleteProjectReviewAsync, and the data files are fetched into the
        /// copy's folder.
        /// </summary>
        private async Task AcceptProjectAsync(Guid projectId)
        {
            var project = (await _client.GetProjectAsync(projectId)).Copy();
            var profile = _authenticationHelper.GetCachedUserProfile();
            var customer = (await _customerRepository.GetCustomersByName(SharedProjectsCustomerName)).FirstOrDefault();
            project.CustomerId = customer?.Id ?? Guid.NewGuid();
            project.UserProfileId = profile.Id;

            if (customer == null)
            {
                await _customerRepository.AddPlaceholderAsync(profile.Id, project.CustomerId);
            }
            await _projectService.FullSyncAsync(project);
            await _sharedProjectMappingRepository.InsertAsync(new SharedProjectMapping
            {
                OriginalProjectId = projectId,
                CopiedProjectId = project.Id
            });

            await _fileDownloader.DownloadProjectFilesAsync(SharedProjectsCustomerName, project.Name, projectId, project.Id, project.AirAudit.DataFiles);
        }

        /// <summary>
        /// Declining sets the share's status on the web API and drops it from the list.
        /// </summary>
        private async void OnRemoveClicked(object sender, SharedProjectViewModel item)
        {
            try
            {
                var status = await _client.SaveProjectUserStatusesAsync(new ProjectUserStatusResponse
                {
                    ProjectId = item.ProjectId,
                    StatusName = "Review Declined"
                });
                if (status != null)
                {
                    SharedProjects.Remove(item);
                }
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
