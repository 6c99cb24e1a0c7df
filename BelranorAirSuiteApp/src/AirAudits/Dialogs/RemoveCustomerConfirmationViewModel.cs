using System;
using System.Collections.Generic;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Core.LibraryModels;

namespace Belranor.AirSuite.App.AirAudits.Dialogs
{
    /// <summary>
    /// Backs RemoveCustomerConfirmationDialog: lists the projects removed with the customer; the
    /// user keeps the customer (Cancel) or removes it (RemoveCustomer, passing the list item back).
    /// CustomersViewModel.DeleteCustomerAsync handles both events.
    /// </summary>
    public class RemoveCustomerConfirmationViewModel : ViewModelBase
    {
        private readonly CustomersListItem _customer;

        public RemoveCustomerConfirmationViewModel(CustomersListItem customer, IList<Project> projects)
        {
            _customer = customer;
            Projects = projects;
        }

        public event EventHandler Cancel;
        public event EventHandler<CustomersListItem> RemoveCustomer;

        public IList<Project> Projects { get; }

        public string Message => Projects.Count == 0
            ? $"Remove {_customer.Name}?"
            : $"Remove {_customer.Name} and its {Projects.Count} project(s)?";

        public RelayCommand CancelCommand => new RelayCommand(() => Cancel?.Invoke(this, System.EventArgs.Empty));

        public RelayCommand RemoveCustomerCommand => new RelayCommand(() => RemoveCustomer?.Invoke(this, _customer));
    }
}
