/*
 * Converts the save-as dialog's save and cancel button clicks into bubbling SaveSimulator and
 * CancelSimulator routed events, so a host can react and close the dialog without referencing its
 * buttons.
 */
using System.Windows;
using System.Windows.Controls;
using MahApps.Metro.Controls.Dialogs;

namespace Belranor.AirSuite.App.Simulators.Dialogs
{
    /// <summary>
    /// Interaction logic for SimulatorSaveAsDialog.xaml
    /// </summary>
    public partial class SimulatorSaveAsDialog
    {
        public SimulatorSaveAsDialog()
        {
            InitializeComponent();
        }

        public static readonly RoutedEvent Cancel = EventManager.RegisterRoutedEvent("CancelSimulator",
            RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SimulatorSaveAsDialog));

        public event RoutedEventHandler CancelSimulator
        {
            add => AddHandler(Cancel, value);
            remove => RemoveHandler(Cancel, value);
        }

        /// <summary>
        /// Registered as bubbling, so the event rises from the dialog through its ancestors until a
        /// handler marks it handled.
        /// </summary>
        public static readonly RoutedEvent Save = EventManager.RegisterRoutedEvent("SaveSimulator",
            RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SimulatorSaveAsDialog));

        public event RoutedEventHandler SaveSimulator
        {
            add => AddHandler(Save, value);
            remove => RemoveHandler(Save, value);
        }

        private void ButtonSaveSimulator_OnClick(object sender, RoutedEventArgs e)
        {
            // The args carry no data, only the routed event identity.
            RaiseEvent(new RoutedEventArgs(Save));
        }

        private void ButtonCancelSimulator_OnClick(object sender, RoutedEventArgs e)
        {
            RaiseEvent(new RoutedEventArgs(Cancel));
        }
    }
}
