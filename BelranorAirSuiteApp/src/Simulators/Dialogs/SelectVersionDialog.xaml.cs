/*
 * Turns the version dialog's button clicks into bubbling routed events, CancelVersion and
 * SaveVersion, which a host attaches to through the CLR accessors; the dialog's data context is
 * expected to be a SelectVersionViewModel.
 */
using System.Windows;
using System.Windows.Controls;
using MahApps.Metro.Controls.Dialogs;

namespace Belranor.AirSuite.App.Simulators.Dialogs
{
    /// <summary>
    /// Interaction logic for SelectVersionDialog.xaml
    /// </summary>
    public partial class SelectVersionDialog 
    {
        public SelectVersionDialog()
        {
            InitializeComponent();
        }

        public static readonly RoutedEvent Cancel = EventManager.RegisterRoutedEvent("CancelVersion",
            RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SelectVersionDialog));

        public event RoutedEventHandler CancelVersion
        {
            add => AddHandler(Cancel, value);
            remove => RemoveHandler(Cancel, value);
        }

        /// <summary>
        /// The field is named Select but is registered as SaveVersion and backs the SaveVersion
        /// accessor below.
        /// </summary>
        public static readonly RoutedEvent Select = EventManager.RegisterRoutedEvent("SaveVersion",
            RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SelectVersionDialog));

        public event RoutedEventHandler SaveVersion
        {
            add => AddHandler(Select, value);
            remove => RemoveHandler(Select, value);
        }

        private void ButtonSelectVersion_OnClick(object sender, RoutedEventArgs e)
        {
            var versionViewModel = (SelectVersionViewModel) DataContext;
        }

        private void ButtonCancelVersion_OnClick(object sender, RoutedEventArgs e)
        {
            // Carries no data; bubbling lets any ancestor with a CancelVersion handler respond.
            RaiseEvent(new RoutedEventArgs(Cancel));
        }
    }
}
