/*
 * Code-behind for an editor of chart line settings that reports its outcome through two bubbling
 * routed events. Save first tells the ChartLineViewModel DataContext to save, then raises
 * SaveLineSettings with the view model's current settings in a ChartLineChangedEventArgs. Cancel
 * raises CancelLineSettings with plain RoutedEventArgs and leaves the view model alone.
 */
using System.Windows;
using System.Windows.Controls;
using Belranor.AirSuite.App.EventArgs;

namespace Belranor.AirSuite.App.Controls.Utilities
{
    /// <summary>
    ///     Interaction logic for ChartLineSelectorControl.xaml
    /// </summary>
    public partial class ChartLineSelectorControl
    {
        public static readonly RoutedEvent Cancel = EventManager.RegisterRoutedEvent(
            "CancelLineSettings", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ChartLineSelectorControl));

        public static readonly RoutedEvent Save = EventManager.RegisterRoutedEvent("SaveLineSettings",
            RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ChartLineSelectorControl));

        public ChartLineSelectorControl()
        {
            InitializeComponent();
        }

        public event RoutedEventHandler CancelLineSettings
        {
            add => AddHandler(Cancel, value);
            remove => RemoveHandler(Cancel, value);
        }

        public event RoutedEventHandler SaveLineSettings
        {
            add => AddHandler(Save, value);
            remove => RemoveHandler(Save, value);
        }

        private void btnSaveLine_Click(object sender, RoutedEventArgs e)
        {
            // The DataContext must be a ChartLineViewModel, otherwise the cast throws.
            var vm = (ChartLineViewModel) DataContext;
            vm.SaveLineSettings();

            // This is raised after SaveLineSettings, so listeners read CurrentLineSettings as it
            // stands once the save has run.
            RaiseEvent(new ChartLineChangedEventArgs(Save, vm.CurrentLineSettings));
        }

        private void btnCancelLine_Click(object sender, RoutedEventArgs e)
        {
            // No settings are attached, so handlers have nothing to read beyond the event itself.
            RaiseEvent(new RoutedEventArgs(Cancel));
        }
    }
}
