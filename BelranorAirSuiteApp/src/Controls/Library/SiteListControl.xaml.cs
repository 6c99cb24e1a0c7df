/*
 * Code-behind that exposes site list activity as two bubbling routed events. SelectedSiteChanged
 * reports a newly selected Site, and SelectedSiteConfirmed reports a double-click or a row's Edit
 * or View button. Each event carries the Site in a SiteChangedEventArgs, so handlers typed as
 * RoutedEventHandler must cast the args to read it. The buttons read the Site from their row's
 * DataContext, while double-click reads SelectedSite from the SiteListViewModel DataContext.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Belranor.AirSuite.App.EventArgs;
using Belranor.AirSuite.App.Library;
using Belranor.AirSuite.Core.LibraryModels;

namespace Belranor.AirSuite.App.Controls.Library
{
    /// <summary>
    ///     Interaction logic for SiteListControl.xaml
    /// </summary>
    public partial class SiteListControl
    {
        public static readonly RoutedEvent SelectionChanged = EventManager.RegisterRoutedEvent("SelectedSiteChanged",
            RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SiteListControl));

        public static readonly RoutedEvent SelectionConfirmed = EventManager.RegisterRoutedEvent(
            "SelectedSiteConfirmed", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SiteListControl));

        public SiteListControl()
        {
            InitializeComponent();
        }

        public event RoutedEventHandler SelectedSiteChanged
        {
            add => AddHandler(SelectionChanged, value);
            remove => RemoveHandler(SelectionChanged, value);
        }

        public event RoutedEventHandler SelectedSiteConfirmed
        {
            add => AddHandler(SelectionConfirmed, value);
            remove => RemoveHandler(SelectionConfirmed, value);
        }

        private void ButtonEdit_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            // A sender that is not a Button, or a row that is not a Site, gives a null site, and
            // the event still fires.
            var site = button?.DataContext as Site;

            var args = new SiteChangedEventArgs(SelectionConfirmed, site);
            RaiseEvent(args);
        }

        private void ButtonView_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            var site = button?.DataContext as Site;

            var args = new SiteChangedEventArgs(SelectionConfirmed, site);
            // This is the same event as Edit, so listeners cannot tell the two buttons apart.
            RaiseEvent(args);
        }

        private void lstSites_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // The DataContext must be a SiteListViewModel, otherwise the cast throws.
            var args = new SiteChangedEventArgs(SelectionConfirmed, ((SiteListViewModel) DataContext).SelectedSite);
            RaiseEvent(args);
        }

        private void lstSites_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // An event that only removes items adds nothing and is ignored, so a cleared selection
            // is never reported.
            if (e.AddedItems.Count <= 0)
            {
                return;
            }

            // Only the first added item is reported. A non-Site item throws an
            // InvalidCastException.
            var site = (Site) e.AddedItems[0];
            var args = new SiteChangedEventArgs(SelectionChanged, site);
            RaiseEvent(args);
        }
    }
}
