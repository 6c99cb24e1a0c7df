/*
 * View model behind the customer list page. It holds the selected list item, a contact summary
 * string and a list view model resolved from the service locator. Deleting a customer loads that
 * customer's projects and compares them with the projects locked for the cached user profile. A
 * match shows a shared-projects dialog; otherwise a confirmation dialog is shown, and its events
 * perform the delete or close the dialog. Showing and closing go through ShowDialogAsync and
 * CloseDialogAsync, which share the ActiveDialog field.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Threading.Tasks;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using MahApps.Metro.Controls.Dialogs;
using Belranor.AirSuite.App.AirAudits.Dialogs;
using Belranor.AirSuite.App.ViewModel.Interfaces;
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Core.Projects;
using Belranor.AirSuite.Repository.Projects;
using Belranor.AirSuite.Service.Services.Interfaces;

namespace Belranor.AirSuite.App.Library
{
    public class CustomersViewModel : ViewModelBase
    {
        private readonly ICustomerService _customerService;
        private string _contactDetails;
        private readonly IDialogCoordinator _dialogCoordinator;
        private readonly IProjectContainer _projectContainer;
        private readonly IAuthenticationHelper _authenticationHelper;
        private readonly ISharedProjectRepository _sharedProjectRepository;
        private CustomersListItem _selectedCustomer;
        private bool _viewSelectedCustomer;

        public CustomersViewModel(ICustomerService customerService, 
            IDialogCoordinator dialogCoordinator,
            IProjectContainer projectContainer,
            IAuthenticationHelper authenticationHelper,
            ISharedProjectRepository sharedProjectRepository)
        {
            _customerService = customerService;
            _dialogCoordinator = dialogCoordinator;
            _projectContainer = projectContainer;
            _authenticationHelper = authenticationHelper;
            _sharedProjectRepository = sharedProjectRepository;

            // Resolved from the service locator rather than injected, so CustomerListViewModel
            // must be registered there before this constructor runs.
            CustomerListViewModel = Microsoft.Practices.ServiceLocation.ServiceLocator.Current.GetInstance<CustomerListViewModel>(); 
            ViewSelectedCustomer = false;
        }
        
        public  BaseMetroDialog ActiveDialog { get; set; }

        private RelayCommand _loadedCommand;
        private RelayCommand _selectedCommand;

        public CustomersListItem SelectedCustomer
        {
            get => _selectedCustomer;
            set => Set(ref _selectedCustomer, value);
        }

        public bool ViewSelectedCustomer
        {
            get => _viewSelectedCustomer;
            set => Set(ref _viewSelectedCustomer, value);
        }

        public string ContactDetails
        {
            get => _contactDetails;
            set => Set(ref _contactDetails, value);
        }

        public IEntityListViewModel<CustomersListItem> CustomerListViewModel { get; set; }
        /// <summary>
        /// Created once on first read and then reused; the async lambda runs as fire-and-forget
        /// inside RelayCommand.
        /// </summary>
        public RelayCommand LoadedCommand => _loadedCommand ??
                                             (_loadedCommand = new RelayCommand(async () => { await GetCustomersAsync(); }));

        public RelayCommand SelectedCommand => _selectedCommand ??
                                               (_selectedCommand =
                                                   new RelayCommand(async () => { await SelectedCustomerChanged(SelectedCustomer); }));

        public async Task GetCustomersAsync()
        {
            await CustomerListViewModel.Load();
        }

        /// <summary>
        /// Example: ContactCount 3 gives "2 Additional Contacts", 1 gives an empty string and 0
        /// gives the no-contact message; a negative count also gives an empty string. A null
        /// customer throws at the ContactCount check.
        /// </summary>
        public async Task SelectedCustomerChanged(CustomersListItem customer)
        {
            ViewSelectedCustomer = true;
            if (customer.ContactCount == 0)
            {
                ContactDetails = "This customer has no additional contact info.";
            }
            else if(customer.ContactCount > 1){
                ContactDetails = $"{customer.ContactCount - 1} Additional Contacts";
            }
            else
            {
                ContactDetails = string.Empty;
            }

            SelectedCustomer = customer;
            // Set raises PropertyChanged only when the value differs, so these explicit raises
            // refresh the bindings even when the same item is chosen again.
            RaisePropertyChanged(nameof(SelectedCustomer));
            RaisePropertyChanged(nameof(ContactDetails));
        }

        public async Task DeleteCustomerAsync()
        {
            if (SelectedCustomer == null)
                return;
            
            var fullCustomer = await _customerService.LoadLibraryCustomerDetailsAsync(SelectedCustomer.Id);
            // The project list is taken from the freshly loaded Customer, not from the list item.
            var projects = fullCustomer.Projects.ToList();

            //Check for sharing first...
            var profile = _authenticationHelper.GetCachedUserProfile();

            var data = await _sharedProjectRepository.GetLockedProjectsAsync(profile.Id);
            
            // These are the project ids locked for the current user's profile; a single overlap
            // with the customer's projects is enough to pick the shared-projects path.
            var lockedProjects = data.Select(x => x.ProjectId)
                .ToImmutableHashSet();

            if (projects.Any(x => lockedProjects.Contains(x.Id)))
            {                
                var dialog = new CustomerWithSharedProjectsDialog();
                // This dialog binds to this view model and has no handler that deletes the
                // customer.
                dialog.DataContext = this;

                await ShowDialogAsync(dialog);
            }
            else
            {
                var dialog = new RemoveCustomerConfirmationDialog();

                var vm = new RemoveCustomerConfirmationViewModel(SelectedCustomer, projects);

                vm.Cancel += async (o, e) =>
                {
                    await CloseDialogAsync();
                };

                // The handler deletes the fullCustomer loaded before the dialog opened and removes
                // from the list the item that the event passes. It then clears the selection and
                // the project container, and closes the dialog last.
                vm.RemoveCustomer += async (o, customer) =>
                {
                    await _customerService.Delete(fullCustomer);
                    CustomerListViewModel.Remove(customer);
                    SelectedCustomer = null;
                    _projectContainer.Set(null, null);
                    await CloseDialogAsync();
                };

                dialog.DataContext = vm;

                await ShowDialogAsync(dialog);
            }
        }

        /// <summary>
        /// ActiveDialog is recorded after the check, so when another dialog is already open this
        /// one is not shown and CloseDialogAsync still targets the open one.
        /// </summary>
        public async Task ShowDialogAsync(BaseMetroDialog dialog)
        {
            var existingDialog = await _dialogCoordinator.GetCurrentDialogAsync<BaseMetroDialog>(this);

            if (existingDialog != null)
                return;

            // ShowMetroDialogAsync completes once the dialog is displayed, not when it is closed,
            // so DeleteCustomerAsync returns while the dialog is still open.
            ActiveDialog = dialog;
            await _dialogCoordinator.ShowMetroDialogAsync(this, dialog);
        }

        public async Task CloseDialogAsync()
        {
            if (ActiveDialog == null)
                return;

            await _dialogCoordinator.HideMetroDialogAsync(this, ActiveDialog);
            // Clearing the field lets a later ShowDialogAsync record its own dialog.
            ActiveDialog = null;
        }

        public async Task<Customer> LoadLibraryCustomerDetailsAsync(Guid customerId)
        {
            return await _customerService.LoadLibraryCustomerDetailsAsync(customerId);
        }

        /// <summary>
        /// A new command object is built on every read of this property, unlike LoadedCommand and
        /// SelectedCommand, which are cached.
        /// </summary>
        public RelayCommand<BaseMetroDialog> CloseDialogCommand => new RelayCommand<BaseMetroDialog>(async dialog => { await CloseDialogAsync(); });

    }
}
