using System.Collections.Generic;
using GalaSoft.MvvmLight;
using Belranor.AirSuite.App.Navigation;

namespace Belranor.AirSuite.App.AirAudits.Dialogs
{
    /// <summary>
    /// Backs the Add Project dialog: the new project's name and the type of work it opens with.
    /// The projects page compares the chosen type in lower case to pick the page to open.
    /// </summary>
    public class AddProjectViewModel : ViewModelBase
    {
        private string _name;
        private string _selectedProjectType;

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
    }
}
