/*
 * Code-behind that turns utility list interactions into two bubbling routed events for enclosing
 * views. Selecting a row raises SelectedUtilityChanged. A double-click or a row's Edit or View
 * button raises SelectedUtilityConfirmed. Both events carry the Utility in a
 * UtilityChangedEventArgs, which handlers typed as RoutedEventHandler must cast to reach it.
 * Double-click reads SelectedUtility from a UtilityListViewModel DataContext, and the buttons use
 * the Utility bound to their own row.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Belranor.AirSuite.App.AirAudits;
using Belranor.AirSuite.App.EventArgs;
using Belranor.AirSuite.Core.LibraryModels;

namespace Belranor.AirSuite.App.Controls.Library
{
    /// <summary>
    ///     Interaction logic for UtilityListControl.xaml
    /// </summary>
    public partial class UtilityListControl
    {
        public static readonly RoutedEvent SelectionChanged = EventManager.RegisterRoutedEvent(
            "SelectedUtilityChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(UtilityListControl));

        public static readonly RoutedEvent SelectionConfirmed = EventManager.RegisterRoutedEvent(
            "SelectedUtilityConfirmed", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(UtilityListControl));

        public UtilityListControl()
        {
            InitializeComponent();
        }

        public event RoutedEventHandler SelectedUtilityChanged
        {
            add => AddHandler(SelectionChanged, value);
            remove => RemoveHandler(SelectionChanged, value);
        }

        public event RoutedEventHandler SelectedUtilityConfirmed
        {
            add => AddHandler(SelectionConfirmed, value);
            remove => RemoveHandler(SelectionConfirmed, value);
        }

        private void lstUtilities_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // This needs DataContext to be a UtilityListViewModel. A different type makes the cast
            // throw, and null fails on the member access.
            var args =
                new UtilityChangedEventArgs(SelectionConfirmed, ((UtilityListViewModel) DataContext).SelectedUtility);
            RaiseEvent(args);
        }

        private void lstUtilities_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A selection change that only removes items carries nothing to report, so no event is
            // raised.
            if (e.AddedItems.Count <= 0)
            {
                return;
            }

            // Only the first added item is used. An item that is not a Utility makes this cast
            // throw.
            var utility = (Utility) e.AddedItems[0];
            var args = new UtilityChangedEventArgs(SelectionChanged, utility);
            RaiseEvent(args);
        }

        private void ButtonEdit_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            // When the sender is not a Button or its DataContext is not a Utility, utility is null
            // and is raised as is.
            var utility = button?.DataContext as Utility;

            var args = new UtilityChangedEventArgs(SelectionConfirmed, utility);
            RaiseEvent(args);
        }

        private void ButtonView_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            var utility = button?.DataContext as Utility;

            // This is identical to Edit, so handlers receive no sign of which button was clicked.
            var args = new UtilityChangedEventArgs(SelectionConfirmed, utility);
            RaiseEvent(args);
        }
    }
}
