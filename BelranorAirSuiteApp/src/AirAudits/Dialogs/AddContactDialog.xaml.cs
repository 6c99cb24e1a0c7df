/*
 * Turns the dialog's two button clicks into bubbling routed events, so any ancestor element can
 * react to cancel or save without holding a reference to this MahApps custom dialog.
 */
using MahApps.Metro.Controls.Dialogs;
using System.Windows;
using System.Windows.Controls;

namespace Belranor.AirSuite.App.AirAudits.Dialogs
{
    /// <summary>
    /// Interaction logic for AddContactDialog.xaml
    /// </summary>
    public partial class AddContactDialog : CustomDialog
    {
        public AddContactDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Registered once for the type; the CancelContact wrapper below routes both XAML and code
        /// subscriptions through this field with AddHandler and RemoveHandler.
        /// </summary>
        public static readonly RoutedEvent Cancel =
            EventManager.RegisterRoutedEvent(nameof(CancelContact), RoutingStrategy.Bubble,
                typeof(RoutedEventHandler), typeof(AddContactDialog));

        public event RoutedEventHandler CancelContact
        {
            add => AddHandler(Cancel, value);
            remove => RemoveHandler(Cancel, value);
        }

        public static readonly RoutedEvent Save =
            EventManager.RegisterRoutedEvent(nameof(SaveContact), RoutingStrategy.Bubble,
                typeof(RoutedEventHandler), typeof(AddContactDialog));

        public event RoutedEventHandler SaveContact
        {
            add => AddHandler(Save, value);
            remove => RemoveHandler(Save, value);
        }

        private void ButtonCloseContact_OnClick(object sender, RoutedEventArgs e)
        {
            // Raised on the dialog itself, the event bubbles up through its ancestors, so a
            // handler on any containing element receives it.
            RaiseEvent(new RoutedEventArgs(Cancel));
        }

        private void ButtonSaveContact_OnClick(object sender, RoutedEventArgs e)
        {
            // The args carry only the event identity and source; no contact data travels with
            // them.
            RoutedEventArgs newEventArgs = new RoutedEventArgs(Save);
            RaiseEvent(newEventArgs);
        }
    }
}
