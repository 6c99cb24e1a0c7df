/*
 * Lets the user pick a compressor control type and reports the choice to ancestor elements. A
 * selection change first asks the view model to rebuild its control-type view. It then always
 * raises a bubbling event that carries the chosen CompressorControlType, or null when nothing was
 * added. A custom part button raises a separate bubbling event. Validation errors are tallied into
 * the view model's InvalidPropertyCount.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Belranor.AirSuite.App.EventArgs;
using Belranor.AirSuite.App.ViewModel;
using Belranor.AirSuite.App.Library.Compressors;
using Belranor.AirSuite.Core.LibraryModels;

namespace Belranor.AirSuite.App.Controls.Library.Compressors
{
    /// <summary>
    /// Interaction logic for CompressorControlTypeControl.xaml
    /// </summary>
    public partial class CompressorControlTypeControl : UserControl
    {
        /// <summary>
        /// Handlers receive CompressorControlTypeChangedEventArgs, which carry the newly selected
        /// control type in addition to the routed event identity.
        /// </summary>
        public static readonly RoutedEvent ControlTypeChanged =
            EventManager.RegisterRoutedEvent("SelectedControlTypeChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(CompressorControlTypeControl));

        public static readonly RoutedEvent PartLoad =
            EventManager.RegisterRoutedEvent("ShowPartLoad", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(CompressorControlTypeControl));

        public static readonly RoutedEvent ViewCagi =
            EventManager.RegisterRoutedEvent("ViewCagiCurve", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(CompressorControlTypeControl));

        public CompressorControlTypeControl()
        {
            InitializeComponent();
        }

        public event RoutedEventHandler SelectedControlTypeChanged
        {
            add => AddHandler(ControlTypeChanged, value);
            remove => RemoveHandler(ControlTypeChanged, value);
        }

        public event RoutedEventHandler ShowPartLoad
        {
            add => AddHandler(PartLoad, value);
            remove => RemoveHandler(PartLoad, value);
        }

        public event RoutedEventHandler ViewCagiCurve
        {
            add => AddHandler(ViewCagi, value);
            remove => RemoveHandler(ViewCagi, value);
        }

        /// <summary>
        /// The view model updates first, so its control-type view has changed before any ancestor
        /// handles the event raised at the end.
        /// </summary>
        private void ComboBoxControlType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A selection that was cleared, or a first added item whose text is blank, skips the
            // view update. DataContext must be a CompressorControlTypeViewModel when the check
            // passes.
            if (e.AddedItems.Count > 0 && !string.IsNullOrWhiteSpace(e.AddedItems[0].ToString()))
            {
               var viewModel = (CompressorControlTypeViewModel)DataContext;
               viewModel.ChangeControlTypeView();
            }

            // The event is still raised when the selection was cleared; in that case it carries
            // null, so handlers must accept a missing control type.
            var value = e.AddedItems.Count > 0 ? (CompressorControlType)e.AddedItems[0] : null;

            var args = new CompressorControlTypeChangedEventArgs(ControlTypeChanged, value);

            RaiseEvent(args);
        }

        /// <summary>
        /// Raises PartLoad with no extra data, leaving it to the handling ancestor to decide what
        /// part-load screen to show.
        /// </summary>
        private void btnCustomPart_Click(object sender, RoutedEventArgs e)
        {
            RaiseEvent(new RoutedEventArgs(PartLoad));
        }

        /// <summary>
        /// Added raises InvalidPropertyCount and any other action lowers it; nothing is counted
        /// while DataContext is null.
        /// </summary>
        private void Validation_Error(object sender, ValidationErrorEventArgs e)
        {
            if (DataContext != null)
            {
                var viewModel = (ValidatedViewModel)DataContext;
                if (e.Action == ValidationErrorEventAction.Added)
                {
                    viewModel.InvalidPropertyCount++;
                }
                else
                {
                    viewModel.InvalidPropertyCount--;
                }
            }
        }
    }
}
