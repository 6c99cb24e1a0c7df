/*
 * Backs a customer grid and a project grid that share one set of data loaded by Load: customers
 * with their projects, the IDs of projects locked for the cached user, and shared-project mappings
 * keyed by copied project ID. Selecting a customer or typing a filter rebuilds the visible
 * collections from the unfiltered lists. Each grid then re-sorts by whichever of its two tri-state
 * flags is set. Selecting a project raises ProjectSelectionChanged and refreshes the lock and
 * share flags. Unless the project is locked, it also pushes the project and its customer into the
 * shared project container. Load must run before a non-null project is selected, because the
 * lookup fields stay null until then.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Belranor.AirSuite.App.ViewModel.Interfaces;
using Belranor.AirSuite.Repository.Interfaces;
using Belranor.AirSuite.Repository.Projects;
using Belranor.AirSuite.Service.Services.Interfaces;
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Core.Projects;

namespace Belranor.AirSuite.App.AirAudits {
    /// <summary>
    /// Lists customers and their projects
    /// </summary>
    public class CustomerProjectsListViewModel : ViewModelBase, IEntityListViewModel<Customer> {
        #region Private Members

        private readonly IProjectContainer _projectContainer;
        private readonly ICustomerService _customerService;
        private readonly ISharedProjectRepository _sharedProjectRepository;
        private readonly IAuthenticationHelper _authenticationHelper;
        private readonly ISharedProjectMappingRepository _sharedProjectMappingRepository;
        private readonly IProjectRepository _projectRepository;

        /// <summary>
        /// Full customer list from Load, sorted by name; Filter always rebuilds Customers from this
        /// list, never from what is currently shown.
        /// </summary>
        private IList<Customer> _unfilteredCustomers;
        private string _customersFilter;
        /// <summary>
        /// The sort flags are tri-state: null means this column is not sorting, true means
        /// descending and false means ascending.
        /// </summary>
        private bool? _isCustomerSortByBelranorAdded;
        private bool? _isCustomerSortByName;
        private Customer _selectedCustomer;
        private ObservableCollection<Customer> _customers;
        private IList<Project> _unfilteredProjects;
        private string _projectsFilter;
        private bool? _isProjectSortByDateCreated;
        private bool? _isProjectSortByName;
        private Customer _selectedProjectCustomer;
        private ObservableCollection<Project> _projects;
        /// <summary>
        /// Holds the project IDs returned as locked for the cached user's ID; stays null until Load
        /// runs.
        /// </summary>
        private ImmutableHashSet<Guid> _lockedProjectLookup;
        /// <summary>
        /// Keyed by CopiedProjectId, so a project ID found here is a copied project; stays null
        /// until Load runs.
        /// </summary>
        private IDictionary<Guid, SharedProjectMapping> _sharedProjectMappingLookup;
        private RelayCommand _sortCustomer;
        private bool _isLockedProject;
        private bool _isSharedProject;
        private Project _selectedProject;
        private RelayCommand _sortProject;

        #endregion Private Members Ends

        #region Public Events

        public event EventHandler<Project> ProjectSelectionChanged;

        #endregion Public Events Ends

        #region Constructor

        public CustomerProjectsListViewModel(IProjectContainer projectContainer,
           ICustomerService customerService, 
			ISharedProjectRepository sharedProjectRepository, 
			IAuthenticationHelper authenticationHelper, 
			ISharedProjectMappingRepository sharedProjectMappingRepository, 
			IProjectRepository projectRepository) {
            #region Set

            _projectContainer = projectContainer;
            _customerService = customerService;
            _sharedProjectRepository = sharedProjectRepository;
            _authenticationHelper = authenticationHelper;
            _sharedProjectMappingRepository = sharedProjectMappingRepository;
            _projectRepository = projectRepository;

            #endregion Set Ends

            #region Init

            _unfilteredCustomers = new List<Customer>();
            Customers = new ObservableCollection<Customer>();
			Projects = new ObservableCollection<Project>();

			// Both flags start null, so this stores false, meaning ascending by name; the clear
			// call it triggers does nothing because the other flag is still null.
			IsCustomerSortByName = false;
			IsProjectSortByName = false;

			#endregion Init Ends

		}

		#endregion Constructor Ends

		#region Customer Grid Display Properties

		public Customer SelectedCustomer {
            get => _selectedCustomer;
			set {
                // Changing the customer narrows the project grid to that customer's projects;
                // setting null shows projects of every customer.
                if (Set(ref _selectedCustomer, value)) {
                    FilterProjects();
                }
			}
		}

        public string CustomersFilter {
            get => _customersFilter;
			set {
				// Filter runs only when the text actually changes, because Set returns false for
				// an equal value.
				if (Set(ref _customersFilter, value))
					Filter();
			}
		}

		/// <summary>
		/// Formats with the current culture's group separators, so 1234 shows as "1,234" under
		/// en-US.
		/// </summary>
		public string CustomersCount => Customers.Count.ToString("N0");

		public ObservableCollection<Customer> Customers {
            get => _customers;
			set => Set(ref _customers, value);

		}

		#endregion Datagrid Display Properties Ends

		#region Customer Sorting

		public bool? IsCustomerSortByBelranorAdded {
			get => _isCustomerSortByBelranorAdded;
			set {
				// Once the flag has a value, the incoming value is ignored and the stored value is
				// inverted, so each click toggles: null to true (whatever the binding sends
				// first), then false, then true. When the value changes, the other column's flag
				// is cleared so only one sort applies.
				if (_isCustomerSortByBelranorAdded.HasValue)
					value = !_isCustomerSortByBelranorAdded;

				if (Set(ref _isCustomerSortByBelranorAdded, value))
					ClearCustomerSortByName();
			}
		}

		public bool? IsCustomerSortByName {
			get => _isCustomerSortByName;
			set {
				if (_isCustomerSortByName.HasValue)
					value = !_isCustomerSortByName;

				if (Set(ref _isCustomerSortByName, value))
					ClearCustomerSortByBelranorAdded();
			}
		}

		/// <summary>
		/// Writes the backing field directly instead of going through the setter, which would
		/// invert the value rather than clear it.
		/// </summary>
		public void ClearCustomerSortByBelranorAdded() {
			if (IsCustomerSortByBelranorAdded.HasValue) {
				_isCustomerSortByBelranorAdded = null;
				RaisePropertyChanged(nameof(IsCustomerSortByBelranorAdded));
			}
		}

		public void ClearCustomerSortByName() {
			if (IsCustomerSortByName.HasValue) {
				_isCustomerSortByName = null;
				RaisePropertyChanged(nameof(IsCustomerSortByName));
			}
		}

		#endregion Sorting Ends

		#region Command Properties

		public RelayCommand SortCustomer {
			get {
				// Created once on first access, so every binding shares the same command instance.
				return _sortCustomer ?? (_sortCustomer = new RelayCommand(ApplySort));
			}
		}
		
		#endregion Command Properties Ends

		#region Methods: Paging, Filtering, Sorting

		/// <summary>
		/// Merges the filtered result into Customers rather than replacing it wholesale. Items that
		/// fail the filter are removed, the survivors are ordered by Name then Id, and missing
		/// items are inserted at their index. For example, shown [A, C] and filtered [A, B, C]: at
		/// i=1 the shown C is not B, so B is inserted to give [A, B, C].
		/// </summary>
		public void Filter() {
            if (_unfilteredCustomers == null)
                return;
            
			var filtered = ApplyCustomerNameFilter().OrderBy(x => x.Name).ThenBy(x => x.Id).ToList();

            //  Remove the customers not in the filtered list
            var removeList = Customers.Except(filtered).ToList();
            for (var i = 0; i < removeList.Count; i++) {
                Customers.Remove(removeList[i]);
            }

            //  Sort the existing customers to the filtered list
            Customers = new ObservableCollection<Customer>(Customers.OrderBy(x => x.Name).ThenBy(x => x.Id));

            // The merge only works because both lists use the same Name-then-Id order and the
            // shown list is a subset of the filtered one.
            var count = filtered.Count;
            for (var i = 0; i < count; i++) {
                var customer = filtered[i];

                // The bounds check lets items past the end of the shown list be inserted, which
                // appends them.
                if (i + 1 <= Customers.Count && Customers[i].Equals(customer))
                    continue;

                Customers.Insert(i, customer);
            }

            // Applies the user's chosen column sort last, overriding the name order used for the
            // merge.
            ApplySort();

            RaisePropertyChanged(() => CustomersCount);
            RaisePropertyChanged(() => ProjectCount);
        }
		
		private IQueryable<Customer> ApplyCustomerNameFilter() {
			// Empty or whitespace filter text means no filtering.
			if (string.IsNullOrWhiteSpace(CustomersFilter))
				return _unfilteredCustomers.AsQueryable();

			// Matching is a trimmed, case-insensitive substring test, so " ACME" matches "Acme
			// Ltd".
			var lowerFilter = CustomersFilter.ToLowerInvariant().Trim();
			return _unfilteredCustomers.Where(x => x.Name.ToLowerInvariant().Contains(lowerFilter)).AsQueryable();
		}

		public async Task Load() {
			// Each customer comes back carrying its Projects, which become the flat project list
			// below.
			var customers = (await _customerService.GetProjectListAsync()).ToList();

			// Locks are fetched for the cached user profile's ID.
			var lockedProjects = await _sharedProjectRepository.GetLockedProjectsAsync(_authenticationHelper.GetCachedUserProfile().Id);
			_lockedProjectLookup = lockedProjects.Select(x => x.ProjectId).ToImmutableHashSet();

			//  this is a much faster dictionary...
			var sharedProjectMappings = await _sharedProjectMappingRepository.GetAsync();
			// ToDictionary throws if two mappings share a CopiedProjectId.
			_sharedProjectMappingLookup = sharedProjectMappings.ToDictionary(x => x.CopiedProjectId, y => y);

			// The initial lists are not narrowed by the filter text or re-sorted by the sort
			// flags; that only happens on the next Filter or FilterProjects call.
			_unfilteredCustomers = customers.OrderBy(x => x.Name).ToList();
			_unfilteredProjects = customers.SelectMany(x => x.Projects).ToList();

			Customers = new ObservableCollection<Customer>(_unfilteredCustomers);

			Projects = new ObservableCollection<Project>(_unfilteredProjects);

			//  If we have some Projects then set the customer and 
			//  project UI lists to that project
			if (_projectContainer.Project.Any()) {
				// Selecting the customer first narrows Projects to that customer through
				// FilterProjects. Selecting the project then sets the lock and share flags and
				// writes back to the container.
				SelectedCustomer = _projectContainer.Customer.FirstOrDefault();
				SelectedProject = _projectContainer.Project.FirstOrDefault();
			}

			RaisePropertyChanged(() => CustomersCount);
			RaisePropertyChanged(() => ProjectCount);
		}

		public void Remove(Customer model) {
			// Matches by Id and touches only the displayed collection; if no match exists, item is
			// null and Remove leaves the collection unchanged.
			var item = Customers.FirstOrDefault(x => x.Id == model.Id);
			Customers.Remove(item);
		}
		public void ApplySort() {
			// The BelranorAdded flag takes priority over the name flag, though the setters keep at
			// most one non-null. With both null, the Name-then-Id order from Filter stays.
			if (IsCustomerSortByBelranorAdded == true)
				Customers = new ObservableCollection<Customer>(Customers.OrderByDescending(x => x.BelranorAdded));
			else if (IsCustomerSortByBelranorAdded == false)
				Customers = new ObservableCollection<Customer>(Customers.OrderBy(x => x.BelranorAdded));
			else if (IsCustomerSortByName == true)
				Customers = new ObservableCollection<Customer>(Customers.OrderByDescending(x => x.Name));
			else if (IsCustomerSortByName == false)
				Customers = new ObservableCollection<Customer>(Customers.OrderBy(x => x.Name));
		}

		#endregion Methods: Paging, Filtering, Sorting Ends

		#region Project List Display Properties

		#region Public Properties

		/// <summary>
		/// true if a project was locked by another user
		/// </summary>
		public bool IsLockedProject {
			get => _isLockedProject;
			set => Set(ref _isLockedProject, value);
		}

		public bool IsSharedProject {
			get => _isSharedProject;
			set => Set(ref _isSharedProject, value);
		}

		#endregion Public Properties Ends

		#region Datagrid Display Properties


		/// <summary>
		/// Updates the lock and share state and the project container each time the selected project changes
		/// </summary>
		public Project SelectedProject {
			get => _selectedProject;
			set {
				if (Set(ref _selectedProject, value)) {
					// The event fires before the lock and share flags update, so handlers still
					// see the previous project's flags.
					OnProjectSelectionChanged(value);

					SetIsLockedProject();
					SetIsSharedProject();

					//  If another user locked this project then don't allow
					//  this user to edit this project or save any changes
					if (IsLockedProject)
						return;

					// Looks in the unfiltered list so the customer is found even when the customer
					// filter hides it; null when the project is null.
					SelectedProjectCustomer = _unfilteredCustomers.FirstOrDefault(x => SelectedProject != null && x.Id == SelectedProject.CustomerId);

					// Reached only for unlocked projects, including null, so a locked selection
					// leaves the container holding the previous project.
					_projectContainer.Set(_selectedProject, SelectedProjectCustomer);
				}
			}
		}

		/// <summary>
		/// Throws if a project is selected before Load has filled the lookup.
		/// </summary>
		private void SetIsLockedProject() {
			if (SelectedProject == null)
				IsLockedProject = false;
			else
				IsLockedProject = _lockedProjectLookup.Contains(SelectedProject.Id);
		}
		/// <summary>
		/// True only when the selected project's ID is a CopiedProjectId in the mappings.
		/// </summary>
		private void SetIsSharedProject() {
			if (SelectedProject == null)
				IsSharedProject = false;
			else
				IsSharedProject = _sharedProjectMappingLookup.ContainsKey(SelectedProject.Id);
		}

		public Customer SelectedProjectCustomer {
            get => _selectedProjectCustomer;

            set => Set(ref _selectedProjectCustomer, value);
		}

        public string ProjectsFilter {
            get => _projectsFilter;

            set {
                if (Set(ref _projectsFilter, value))
                    FilterProjects();
            }
		}

		/// <summary>
		/// Counts the visible, filtered projects rather than all loaded ones.
		/// </summary>
		public string ProjectCount => Projects.Count.ToString("N0");

		public ObservableCollection<Project> Projects {
            get => _projects;
			set => Set(ref _projects, value);

		}

		#endregion Datagrid Display Properties Ends

		#region Project Sorting

		public bool? IsProjectSortByDateCreated {
			get => _isProjectSortByDateCreated;
			set {
				// Works the same toggle-once-set scheme as the customer sort flags.
				if (_isProjectSortByDateCreated.HasValue)
					value = !_isProjectSortByDateCreated;

				if (Set(ref _isProjectSortByDateCreated, value))
					ClearProjectSortByName();
			}
		}

		public bool? IsProjectSortByName {
			get => _isProjectSortByName;
			set {
				if (_isProjectSortByName.HasValue)
					value = !_isProjectSortByName;

				// Despite its name, ClearProjectSortByBelranorAdded clears the date-created flag,
				// which keeps the two project sorts exclusive.
				if (Set(ref _isProjectSortByName, value))
					ClearProjectSortByBelranorAdded();
			}
		}

		public void ClearProjectSortByBelranorAdded() {
			if (IsProjectSortByDateCreated.HasValue) {
				_isProjectSortByDateCreated = null;
				RaisePropertyChanged(nameof(IsProjectSortByDateCreated));
			}
		}

		public void ClearProjectSortByName() {
			if (IsProjectSortByName.HasValue) {
				_isProjectSortByName = null;
				RaisePropertyChanged(nameof(IsProjectSortByName));
			}
		}

		#endregion Sorting Ends

		#region Command Properties

		public RelayCommand SortProject {
			get {
				return _sortProject ?? (_sortProject = new RelayCommand(SortProjects));
			}
		}

		#endregion Command Properties Ends

		#region Methods

		/// <summary>
		/// Returns early before Load, since _unfilteredProjects is null until then. Afterwards it
		/// applies the customer filter, then the name filter, and merges the result the same way
		/// Filter does.
		/// </summary>
		public void FilterProjects() {
            if (_unfilteredProjects == null)
                return;

			var query = ApplyCustomerProjectFilter();
			query = ApplyProjectNameFilter(query);
			var filtered = query.OrderBy(x => x.Name).ThenBy(x => x.Id).ToList();

            //  Remove the Projects not in the filtered list
            var removeList = Projects.Except(filtered).ToList();
            for (var i = 0; i < removeList.Count; i++) {
                Projects.Remove(removeList[i]);
            }

            //  Sort the existing Projects to the filtered list
            Projects = new ObservableCollection<Project>(Projects.OrderBy(x => x.Name).ThenBy(x => x.Id));

            var count = filtered.Count;
            for (var i = 0; i < count; i++) {
                var Project = filtered[i];

                // Equals decides both whether an item is kept and whether it is re-inserted, so
                // the merge relies on Project equality matching identity.
                if (i + 1 <= Projects.Count && Projects[i].Equals(Project))
                    continue;

                Projects.Insert(i, Project);
            }

            SortProjects();

            RaisePropertyChanged(() => ProjectCount);
        }

		/// <summary>
		/// Projects are matched to the customer by CustomerId, not through Customer.Projects.
		/// </summary>
		private IQueryable<Project> ApplyCustomerProjectFilter() {
			if (SelectedCustomer == null)
				return _unfilteredProjects.AsQueryable();

			return _unfilteredProjects.Where(x => x.CustomerId == SelectedCustomer.Id).AsQueryable();
		}

		private IQueryable<Project> ApplyProjectNameFilter(IQueryable<Project> query) {
			if (string.IsNullOrWhiteSpace(ProjectsFilter))
				return query;

			var lowerFilter = ProjectsFilter.ToLowerInvariant().Trim();
			return query.Where(x => x.Name.ToLowerInvariant().Contains(lowerFilter)).AsQueryable();
		}

		public void Remove(Project model) {
			var item = Projects.FirstOrDefault(x => x.Id == model.Id);
			Projects.Remove(item);
			// Also drops the project from the unfiltered list, so later filtering cannot bring it
			// back; safe before Load because of the null-conditional.
			var unfilteredItem = _unfilteredProjects?.FirstOrDefault(x => x.Id == model.Id);
			if (unfilteredItem != null)
				_unfilteredProjects.Remove(unfilteredItem);
		}


		/// <summary>
		/// The date flag wins over the name flag; with both null, the Name-then-Id order from
		/// FilterProjects stays.
		/// </summary>
		public void SortProjects() {
			if (IsProjectSortByDateCreated == true)
					Projects = new ObservableCollection<Project>(Projects.OrderByDescending(x => x.DateCreated));
			else if (IsProjectSortByDateCreated == false)
				Projects = new ObservableCollection<Project>(Projects.OrderBy(x => x.DateCreated));
			else if (IsProjectSortByName == true)
				Projects = new ObservableCollection<Project>(Projects.OrderByDescending(x => x.Name));
			else if (IsProjectSortByName == false)
				Projects = new ObservableCollection<Project>(Projects.OrderBy(x => x.Name));
		}

		#endregion Methods Ends

		#endregion Project List Display Properties Ends

		#region IEntityViewModel Implementations

		/// <summary>
		/// The selected-record and action-visibility members of IEntityListViewModel both throw, so
		/// callers through that interface must not invoke them.
		/// </summary>
		public Customer GetSelectedRecord() {
			throw new NotSupportedException();
		}
		public void SetActionVisibility(bool showActionButtons) {
			throw new NotSupportedException();
		}

		#endregion IEntityViewModel Implementations Ends

		#region Event Handlers

		/// <summary>
		/// Raises ProjectSelectionChanged when the current project changes
		/// </summary>
		protected virtual void OnProjectSelectionChanged(Project e) {
            // The null-conditional skips raising when no handler is attached; the sender is this
            // view model and the argument is the new project, possibly null.
            ProjectSelectionChanged?.Invoke(this, e);
        }

		#endregion | Event Handlers Ends
	}
}
