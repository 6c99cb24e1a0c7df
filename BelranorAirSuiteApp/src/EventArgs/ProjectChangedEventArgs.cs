/*
 * Routed event arguments carrying a Project; the constructor stores it in a readonly field, and
 * SelectedProject returns it unchanged to handlers.
 */
using System.Windows;
using Belranor.AirSuite.Core.AuditModels;

namespace Belranor.AirSuite.App.EventArgs
{
    public class ProjectChangedEventArgs : RoutedEventArgs
    {
        private readonly Project _selectedProject;

        public Project SelectedProject => _selectedProject;

        public ProjectChangedEventArgs(RoutedEvent routedEvent, Project selectedProject) : base(routedEvent)
        {
            _selectedProject = selectedProject;
        }
    }
}
