/*
 * Routed event arguments carrying the selected site to handlers; the site is set in the
 * constructor and is read-only afterwards.
 */
using Belranor.AirSuite.Core.LibraryModels;
using System.Windows;

namespace Belranor.AirSuite.App.EventArgs
{
    class SiteChangedEventArgs : RoutedEventArgs
    {
        private readonly Site _selectedSite;

        public Site SelectedSite => _selectedSite;

        public SiteChangedEventArgs(RoutedEvent routedEvent, Site selectedSite) : base(routedEvent)
        {
            _selectedSite = selectedSite;
        }
    }
}
