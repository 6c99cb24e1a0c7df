using System.Threading.Tasks;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using MahApps.Metro.Controls.Dialogs;
using Microsoft.Practices.ServiceLocation;
using Belranor.AirSuite.App.AirAudits.Dialogs;
using Belranor.AirSuite.App.ViewModel.Interfaces;
using Belranor.AirSuite.Core.AuditModels;

namespace Belranor.AirSuite.App.AirAudits.Controls
{
    /// <summary>
    /// The audit's customer section: the project's copy of the customer, edited through the edit
    /// customer dialog, which opens and closes through the parent view model.
    /// </summary>
    public class ProjectCustomerViewModel : ViewModelBase
    {
        private readonly IParentViewModel _parentViewModel;
        private ProjectCustomer _projectCustomer;

        public ProjectCustomerViewModel(IParentViewModel parentViewModel)
        {
            _parentViewModel = parentViewModel;
            EditCustomerViewModel = ServiceLocator.Current.GetInstance<EditCustomerViewModel>();
        }

        public EditCustomerViewModel EditCustomerViewModel { get; }

        public ProjectCustomer ProjectCustomer
        {
            get => _projectCustomer;
            set => Set(ref _projectCustomer, value);
        }

        public async Task LoadAsync()
        {
            await EditCustomerViewModel.LoadAsync();
        }

        /// <summary>
        /// A project without its own customer copy gets one named after the library customer.
        /// </summary>
        public void SetCustomer(ProjectCustomer projectCustomer, string customerName)
        {
            ProjectCustomer = projectCustomer ?? new ProjectCustomer { Name = customerName };
            EditCustomerViewModel.SetCustomer(ProjectCustomer);
        }

        /// <summary>
        /// Takes the edit dialog's values into the project customer.
        /// </summary>
        public void SetCustomer()
        {
            EditCustomerViewModel.UpdateCustomer(ProjectCustomer);
            RaisePropertyChanged(nameof(ProjectCustomer));
        }

        public RelayCommand<BaseMetroDialog> ShowDialogCommand => new RelayCommand<BaseMetroDialog>(async dialog =>
        {
            EditCustomerViewModel.SetCustomer(ProjectCustomer);
            await _parentViewModel.ShowDialogAsync(dialog);
        });

        public async Task CloseDialogAsync()
        {
            await _parentViewModel.CloseDialogAsync();
        }
    }
}
