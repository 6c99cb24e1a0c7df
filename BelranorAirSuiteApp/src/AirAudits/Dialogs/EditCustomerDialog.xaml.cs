/*
 * Code-behind for a customer editing dialog that turns its Save and Cancel button clicks into two
 * bubbling routed events, SaveCustomer and CancelCustomer. Handlers on ancestor elements can react
 * to them without referencing the buttons.
 */
using System.Windows;
using MahApps.Metro.Controls.Dialogs;


namespace Belranor.AirSuite.App.AirAudits.Dialogs
{
    /// <summary>
    /// Interaction logic for EditCustomerDialog.xaml
    /// </summary>
    public partial class EditCustomerDialog : CustomDialog
    {
        /// <summary>
        /// Registered under the name CancelCustomer; the CancelCustomer CLR event below adds and
        /// removes handlers on this routed event.
        /// </summary>
        public static readonly RoutedEvent Cancel =
            EventManager.RegisterRoutedEvent("CancelCustomer", RoutingStrategy.Bubble, typeof(RoutedEventHandler),
                typeof(EditCustomerDialog));

        public static readonly RoutedEvent Save =
            EventManager.RegisterRoutedEvent("SaveCustomer", RoutingStrategy.Bubble, typeof(RoutedEventHandler),
                typeof(EditCustomerDialog));
        public EditCustomerDialog()
        {
            InitializeComponent();
        }


        public event RoutedEventHandler CancelCustomer
        {
            add { AddHandler(Cancel, value); }
            remove { RemoveHandler(Cancel, value); }
        }
        public event RoutedEventHandler SaveCustomer
        {
            add { AddHandler(Save, value); }
            remove { RemoveHandler(Save, value); }
        }

        /// <summary>
        /// Each click raises a new routed event from the dialog itself, so it bubbles from here up
        /// the element tree.
        /// </summary>
        private void ButtonSave_OnClick(object sender, RoutedEventArgs e)
        {
            var newEventArgs = new RoutedEventArgs(EditCustomerDialog.Save);
            RaiseEvent(newEventArgs);
        }

        private void ButtonCancel_OnClick(object sender, RoutedEventArgs e)
        {
            this.RaiseEvent(new RoutedEventArgs(EditCustomerDialog.Cancel));
        }
    }
}
