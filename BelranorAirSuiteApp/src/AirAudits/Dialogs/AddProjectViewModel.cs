using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using GalaSoft.MvvmLight;
using Belranor.AirSuite.App.Navigation;
using Belranor.AirSuite.Repository.Interfaces;

namespace Belranor.AirSuite.App.AirAudits.Dialogs
{
    /// <summary>
    /// Backs the Add Project dialog: the new project's name and the type of work it opens with.
    /// The projects page compares the chosen type in lower case to pick the page to open.
    /// A blank name, or the name of one of the customer's projects, is refused as on rename.
    /// </summary>
    public class AddProjectViewModel : ViewModelBase, IDataErrorInfo
    {
        private readonly IProjectRepository _projectRepository;
        private IList<string> _existingProjectNames = new List<string>();
        private string _name;
        private string _selectedProjectType;

        public AddProjectViewModel(IProjectRepository projectRepository)
        {
            _projectRepository = projectRepository;
        }

        public IList<string> ProjectTypes { get; } = new List<string> { "Air Audit", "Calculators", "Simulators", "LogAir", "ViewAir" };

        public string Name
        {
            get => _name;
            set => Set(ref _name, value);
        }

        public string SelectedProjectType
        {
            get => _selectedProjectType;
            set => Set(ref _selectedProjectType, value);
        }

        /// <summary>
        /// Starts the dialog empty, with the type of the tab the projects page was opened from.
        /// </summary>
        public void SetTopNav(TopNavDestination topNav)
        {
            Name = string.Empty;

            switch (topNav)
            {
                case TopNavDestination.AirAudit:
                    SelectedProjectType = "Air Audit";
                    break;
                case TopNavDestination.Calculators:
                    SelectedProjectType = "Calculators";
                    break;
                case TopNavDestination.Simulators:
                    SelectedProjectType = "Simulators";
                    break;
                case TopNavDestination.LogAir:
                    SelectedProjectType = "LogAir";
                    break;
                case TopNavDestination.ViewAir:
                    SelectedProjectType = "ViewAir";
                    break;
                default:
                    SelectedProjectType = null;
                    break;
            }
        }

        /// <summary>
        /// Reads the names of the customer's projects, which the new name may not repeat.
        /// </summary>
        public async Task LoadExistingProjectNamesAsync(Guid customerId)
        {
            _existingProjectNames = (await _projectRepository.GetByCustomerAsync(customerId)).Select(x => x.Name.Trim()).ToList();
        }

        public bool IsValidName => string.IsNullOrEmpty(this[nameof(Name)]);

        public string this[string columnName]
        {
            get
            {
                if (columnName != nameof(Name)) return string.Empty;
                if (string.IsNullOrWhiteSpace(Name)) return "Project name is required.";

                // Matched ignoring case in the current culture, as on rename; the name is saved trimmed.
                return _existingProjectNames.Any(x => string.Equals(x, Name.Trim(), StringComparison.CurrentCultureIgnoreCase))
                    ? "Project name conflicts with an existing project."
                    : string.Empty;
            }
        }

        public string Error => null;
    }
}
