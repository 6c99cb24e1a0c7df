namespace Belranor.AirSuite.App.AirAudits.Dialogs
{
    using System.Windows;

    using MahApps.Metro.Controls.Dialogs;

    using Belranor.AirSuite.App.EventArgs;

    /// <summary>
    /// Interaction logic for SelectSiteDialog.xaml.
    /// </summary>
    public partial class SelectSiteDialog : CustomDialog
    {
        /// <summary>
        /// Defines a Cancel SiteEvent.
        /// </summary>
        public static readonly RoutedEvent Cancel = EventManager.RegisterRoutedEvent(
            "CancelSite",
            RoutingStrategy.Bubble,
            typeof(RoutedEventHandler),
            typeof(SelectSiteDialog));

        /// <summary>
        /// Defines a Save SiteEvent.
        /// </summary>
        public static readonly RoutedEvent Select = EventManager.RegisterRoutedEvent(
            "SaveSite",
            RoutingStrategy.Bubble,
            typeof(RoutedEventHandler),
            typeof(SelectSiteDialog));

        public SelectSiteDialog()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Event handler for the Cancel Site Button.
        /// </summary>
        public event RoutedEventHandler CancelSite
        {
            add => this.AddHandler(Cancel, value);

            remove => this.RemoveHandler(Cancel, value);
        }

        /// <summary>
        /// Event handler for the Save Site Button.
        /// </summary>
        public event RoutedEventHandler SaveSite
        {
            // Handlers go into the routed-event store, so SaveSite subscribers receive the bubbled
            // Select event.
            add => this.AddHandler(Select, value);

            remove => this.RemoveHandler(Select, value);
        }

        /// <summary>
        /// The on click callback for the Select Site Btn.
        /// </summary>
        /// <param name="sender">The sender as an object.</param>
        /// <param name="e">The event arguments.</param>
        private void ButtonSelectSite_OnClick(object sender, RoutedEventArgs e)
        {
            // DataContext must already be a SelectSiteViewModel when Select is clicked, or this
            // cast or the property read below throws.
            var selectSiteViewModel = (SelectSiteViewModel)this.DataContext;
            // The selection is read at click time, so handlers get whatever is selected now,
            // possibly nothing.
            var selectedArgs = new SiteChangedEventArgs(
                Select,
                selectSiteViewModel.SiteListViewModel.SelectedSite);
            // Bubbles up from the dialog, so an ancestor can handle Select without subscribing to
            // SaveSite directly.
            this.RaiseEvent(selectedArgs);
        }

        /// <summary>
        /// The on click callback for the Cancel Btn.
        /// </summary>
        /// <param name="sender">The sender as an object.</param>
        /// <param name="e">The event arguments.</param>
        private void ButtonCancelSite_OnClick(object sender, RoutedEventArgs e)
        {
            // Cancel carries no data, so plain RoutedEventArgs is enough.
            var cancelArgs = new RoutedEventArgs(Cancel);
            this.RaiseEvent(cancelArgs);
        }
    }
}
