/*
 * Code-behind for a utility picker that reports its outcome through two bubbling routed events.
 * The select button reads the chosen utility from the SelectUtilityViewModel data context and
 * raises SaveUtility with it in UtilityChangedEventArgs. The cancel button raises CancelUtility
 * with plain routed args.
 */
using MahApps.Metro.Controls.Dialogs;
using System.Windows;
using Belranor.AirSuite.App.EventArgs;
using Belranor.AirSuite.Core.LibraryModels;

namespace Belranor.AirSuite.App.AirAudits.Dialogs
{
    /// <summary>
    /// Interaction logic for SelectUtilityDialog.xaml
    /// </summary>
    public partial class SelectUtilityDialog
    {
        public SelectUtilityDialog()
        {
            InitializeComponent();
        }

        public static readonly RoutedEvent Cancel = EventManager.RegisterRoutedEvent("CancelUtility",
            RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SelectUtilityDialog));

        /// <summary>
        /// The field is named Select but the registered event name is "SaveUtility", which the
        /// SaveUtility accessor below exposes.
        /// </summary>
        public static readonly RoutedEvent Select = EventManager.RegisterRoutedEvent("SaveUtility",
            RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SelectUtilityDialog));

        public event RoutedEventHandler CancelUtility
        {
            add => AddHandler(Cancel, value);
            remove => RemoveHandler(Cancel, value);
        }

        public event RoutedEventHandler SaveUtility
        {
            add => AddHandler(Select, value);
            remove => RemoveHandler(Select, value);
        }

        private void ButtonSelectUtility_OnClick(object sender, RoutedEventArgs e)
        {

            // DataContext must be a SelectUtilityViewModel, or this cast throws.
            var dc = (SelectUtilityViewModel) DataContext;
            var utility = dc.UtilityListViewModel.SelectedUtility;

            // Built on the Select routed event, so handlers attached through SaveUtility receive
            // it.
            var args = new UtilityChangedEventArgs(Select, utility);

            RaiseEvent(args);

        }

        private void ButtonCancelUtility_OnClick(object sender, RoutedEventArgs e)
        {
            RaiseEvent(new RoutedEventArgs(Cancel));
        }
    }
}
