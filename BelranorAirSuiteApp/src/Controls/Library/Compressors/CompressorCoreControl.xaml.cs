/*
 * Lets the user choose a compressor type. When a real type is picked, the control tells the view
 * model to refresh bindings on Type and then bubbles a CompressorTypeChangedEventArgs carrying the
 * chosen type to ancestor elements. It also counts validation errors into the view model's
 * InvalidPropertyCount.
 */
using System.Windows;
using System.Windows.Controls;
using Belranor.AirSuite.App.EventArgs;
using Belranor.AirSuite.App.ViewModel;
using Belranor.AirSuite.Core.LibraryModels;

namespace Belranor.AirSuite.App.Controls.Library.Compressors
{
    /// <summary>
    /// Interaction logic for CompressorCoreControl.xaml
    /// </summary>
    public partial class CompressorCoreControl : UserControl
    {
        public static readonly RoutedEvent TypeChanged =
            EventManager.RegisterRoutedEvent("SelectedTypeChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(CompressorCoreControl));

        public CompressorCoreControl()
        {
            InitializeComponent();
        }

        public event RoutedEventHandler SelectedTypeChanged
        {
            add => AddHandler(TypeChanged, value);
            remove => RemoveHandler(TypeChanged, value);
        }

        /// <summary>
        /// Unlike the control-type picker, this raises nothing when the selection is cleared or the
        /// added item is null, so handlers always get a non-null CompressorType.
        /// </summary>
        private void ComboBoxTypes_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count > 0 && e.AddedItems[0] != null)
            {
                var value = (CompressorType)e.AddedItems[0];

                var args = new CompressorTypeChangedEventArgs(TypeChanged, value);

                if (DataContext != null)
                {
                    var viewModel = (ValidatedViewModel)DataContext;

                    // The refresh runs before the event is raised, so bindings on Type are already
                    // updated when ancestors handle the change. With a null DataContext the event
                    // is still raised.
                    viewModel.RaisePropertyChanged("Type");
                }

                RaiseEvent(args);
            }
        }

        /// <summary>
        /// Each Added error raises the count by one and each other action lowers it by one; a null
        /// DataContext drops the change.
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
