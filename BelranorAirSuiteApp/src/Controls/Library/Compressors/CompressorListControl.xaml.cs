/*
 * Code-behind for a compressor list that turns list and button interactions into two bubbling
 * routed events for parent views. Changing the selection raises SelectionChanged with the newly
 * added compressor. The edit and view buttons raise SelectionConfirmed with the compressor bound
 * to the clicked row, and a double-click raises it with the view model's SelectedCompressor. Both
 * events carry CompressorChangedEventArgs.
 */
using Belranor.AirSuite.App.EventArgs;
using Belranor.AirSuite.App.Library.Compressors;
using Belranor.AirSuite.Core.LibraryModels;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Belranor.AirSuite.App.Controls.Library.Compressors
{
    /// <summary>
    /// Interaction logic for CompressorListControl.xaml
    /// </summary>
    public partial class CompressorListControl : UserControl
    {
        // Selected Compressor Changed Event;
        public static readonly RoutedEvent SelectionChanged = EventManager.RegisterRoutedEvent("SelectedCompressorChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(CompressorListControl));

        /// <summary>
        /// Handlers are typed as RoutedEventHandler, so subscribers must cast the args to
        /// CompressorChangedEventArgs to get the compressor.
        /// </summary>
        public event RoutedEventHandler SelectedCompressorChanged
        {
            add { AddHandler(SelectionChanged, value); }
            remove { RemoveHandler(SelectionChanged, value); }
        }

        public CompressorListControl()
        {
            InitializeComponent();
        }

        // Selected Compressor Confirmed Event
        public static readonly RoutedEvent SelectionConfirmed = EventManager.RegisterRoutedEvent("SelectedCompressorConfirmed", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(CompressorListControl));
        public event RoutedEventHandler SelectedCompressorConfirmed
        {
            add { AddHandler(SelectionConfirmed, value); }
            remove { RemoveHandler(SelectionConfirmed, value); }
        }

        #region Internal Event Handlers
        /// <summary>
        /// Behaves the same as ButtonView_Click. The compressor comes from the clicked row's
        /// DataContext, and the event is raised even when that yields null.
        /// </summary>
        private void ButtonEdit_Click(object sender, RoutedEventArgs e)
        {
            var c = (sender as Button)?.DataContext as Compressor;

            var newChangedEventArgs = new CompressorChangedEventArgs(SelectionConfirmed, c);
            this.RaiseEvent(newChangedEventArgs);
        }

        private void ButtonView_Click(object sender, RoutedEventArgs e)
        {
            var c = (sender as Button)?.DataContext as Compressor;
            var newChangedEventArgs = new CompressorChangedEventArgs(SelectionConfirmed, c);
            this.RaiseEvent(newChangedEventArgs);
        }

        private void lstCompressors_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Requires the control's DataContext to be a CompressorListViewModel; otherwise the
            // cast throws. Uses the view model's selection rather than the clicked item.
            var args = ((CompressorListViewModel)this.DataContext).SelectedCompressor;

            var newChangedEventArgs = new CompressorChangedEventArgs(SelectionConfirmed, args);
            this.RaiseEvent(newChangedEventArgs);
        }

        private void lstCompressors_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Clearing the selection adds no items, so no event is raised then. When several items
            // are added, only the first is reported, and it must be a Compressor for the cast to
            // succeed.
            if (e.AddedItems.Count > 0)
            {
                var comp = (Compressor)e.AddedItems[0];
                var newChangedEventArgs = new CompressorChangedEventArgs(SelectionChanged, comp);
                this.RaiseEvent(newChangedEventArgs);
            }
        }
        #endregion
    }
}
