/*
 * Shows which customer and project are currently selected, reading both from the project container
 * in the constructor and joining them into one display name.
 */
using GalaSoft.MvvmLight;
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Service.Models;
using Belranor.AirSuite.Service.Services.Interfaces;
using System.Linq;

namespace Belranor.AirSuite.App.Controls.Dashboards
{
    public class SelectedProjectViewModel : ViewModelBase
    {
        private Option<Project> _project;
        private Option<Customer> _customer;


        public SelectedProjectViewModel(IProjectContainer projectContainer)
        {
            // Both values are read only here, in the constructor.
            Project = projectContainer.Project;
            Customer = projectContainer.Customer;
        }

        public Option<Project> Project
        {
            get { return _project; }
            set { Set(ref _project, value); }
        }


        public Option<Customer> Customer
        {
            get { return _customer; }
            set { Set(ref _customer, value); }
        }

        public string CustomerProjectName
        {
            get
            {
                // Option is used as a sequence, where empty means nothing is chosen. If either is
                // empty the result is "None Selected"; otherwise customer "North" and project
                // "Survey" give "North - Survey".
                if (!Customer.Any() || !Project.Any())
                {
                    return "None Selected";
                }

                return $"{Customer.First().Name} - {Project.First().Name}";
            }
        }

    }
}
