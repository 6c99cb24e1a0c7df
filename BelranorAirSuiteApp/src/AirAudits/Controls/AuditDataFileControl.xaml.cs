/*
 * Once loaded, the control takes its view model from DataContext. When a remove button is clicked,
 * it asks the view model whether the removal goes ahead. If it does, the control raises a bubbling
 * routed event carrying the removed data file so that containing elements can react. Validation
 * errors change the view model's invalid-property counter in the same way.
 */
using System.Windows;
using System.Windows.Controls;
using MahApps.Metro.Controls;
using Belranor.AirSuite.App.AirAudits.Dialogs;
using Belranor.AirSuite.App.EventArgs;
using Belranor.AirSuite.App.ViewModel;
using Belranor.AirSuite.Core.Interfaces;

namespace Belranor.AirSuite.App.AirAudits.Controls
{
    /// <summary>
    /// Interaction logic for AuditDataFileControl.xaml
    /// </summary>
    public partial class AuditDataFileControl
    {
        /// <summary>
        /// The event is registered under the name "DataFileRemoved" with bubbling, so handlers on
        /// ancestor elements receive it. The CLR event DataFileRemoved attaches to it through
        /// AddHandler and RemoveHandler.
        /// </summary>
        public static readonly RoutedEvent Removed =
            EventManager.RegisterRoutedEvent("DataFileRemoved", RoutingStrategy.Bubble,
                typeof(RoutedEventHandler), typeof(AuditDataFileControl));

        private AuditDataFileViewModel _vm;

        public AuditDataFileControl()
        {
            InitializeComponent();

            Loaded += OnLoaded;
        }

        private void OnLoaded(object sender, RoutedEventArgs routedEventArgs)
        {
            _vm = (AuditDataFileViewModel)DataContext;
        }

        /// <summary>
        /// Let a <code>AuditDataFileControl</code> recognizes a <code>DataFileRemoved</code> event.
        /// </summary>
        public event RoutedEventHandler DataFileRemoved
        {
            add => AddHandler(Removed, value);
            remove => RemoveHandler(Removed, value);
        }

        private async void ButtonRemoveDataFile_OnClick(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            // The clicked button's DataContext supplies the data file. If the sender is not a
            // Button, or its context is not an IDataFile, model is null and null is passed on.
            var model = button?.DataContext as IDataFile;

            // The event is raised only when StartRemovingDataFile returns true.
            if (!await _vm.StartRemovingDataFile(model))
            {
                return;
            }

            // The args carry the Removed identifier, which tells RaiseEvent which routed event to
            // send up the tree.
            var eventArgs = new DataFileRemovedEventArgs(Removed, model);
            RaiseEvent(eventArgs);
        }

        private void Validation_Error(object sender, ValidationErrorEventArgs e)
        {
            if (DataContext == null)
            {
                return;
            }

            // Here the DataContext is cast to ValidatedViewModel2.
            var vm = (ValidatedViewModel2)DataContext;

            switch (e.Action)
            {
                case ValidationErrorEventAction.Added:
                    vm.InvalidPropertyCount++;
                    break;

                case ValidationErrorEventAction.Removed:
                    vm.InvalidPropertyCount--;
                    break;
                default:
                    break;
            }
        }
    }
}
