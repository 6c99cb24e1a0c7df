/*
 * Lets the selected-project panel ask enclosing elements to change page. A button click raises a
 * bubbling routed event that carries a new projects page built with the Home destination, and
 * ancestors subscribe through OnPageChange.
 */
using Belranor.AirSuite.App.AirAudits;
using Belranor.AirSuite.App.EventArgs;
using Belranor.AirSuite.App.Navigation;
using System.Windows;
using System.Windows.Controls;

namespace Belranor.AirSuite.App.Controls.Dashboards
{
    public partial class SelectedProjectControl : UserControl
    {
        /// <summary>
        /// The event is registered as "OnPageChange" but stored in NavigateTo, and bubbling lets
        /// any ancestor catch it.
        /// </summary>
        public static readonly RoutedEvent NavigateTo = EventManager.RegisterRoutedEvent("OnPageChange", RoutingStrategy.Bubble,
            typeof(RoutedEventHandler), typeof(SelectedProjectControl));
        public SelectedProjectControl() => InitializeComponent();

        public event RoutedEventHandler OnPageChange
        {
            add { AddHandler(NavigateTo, value); }
            remove { RemoveHandler(NavigateTo, value); }
        }

        private void ButtonEditActiveProject_OnClick(object sender, RoutedEventArgs e)
        {
            // A fresh ProjectsPage is built on every click and travels inside the event args.
            var navigation = new PageNavigationEventArgs(NavigateTo, new ProjectsPage(TopNavDestination.Home));
            RaiseEvent(navigation);
        }
    }
}
