using Belranor.AirSuite.App.EventArgs;
using System.Windows;
using System.Windows.Controls;

namespace Belranor.AirSuite.App.Calculators.Controls.Main
{
    /// <summary>
    /// Control for managing the type selection for a calculator definition.
    /// </summary>
    public partial class CalculatorTypeControl : UserControl
    {

        #region Public Fields

        /// <summary>
        /// Routed event to indicate a change in the type selection.
        /// </summary>
        public static readonly RoutedEvent TypeChanged = EventManager.RegisterRoutedEvent("SelectedTypeChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(CalculatorTypeControl));

        #endregion Public Fields

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public CalculatorTypeControl()
        {
            this.InitializeComponent();
        }

        #endregion Constructor

        #region Public Events

        /// <summary>
        /// Event indicating a new selection of the calculator type.
        /// </summary>
        public event RoutedEventHandler SelectedTypeChanged
        {
            // Handlers are stored with the routed event rather than in a delegate field, so
            // bubbling from this control reaches them.
            add { AddHandler(TypeChanged, value); }
            remove { RemoveHandler(TypeChanged, value); }
        }

        #endregion Public Events

        #region Private Methods

        /// <summary>
        /// Captures the SelectionChanged event from the combo box to raise the TypeChanged event.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The event arguments.</param>
        private void ComboBoxCalculatorType_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Clearing the selection leaves AddedItems empty, and a null item carries no type, so
            // neither raises the event.
            if (e.AddedItems.Count > 0 && e.AddedItems[0] != null)
            {
                // The combo box items must be strings, because any other item type throws
                // InvalidCastException here.
                string addedItem = (string)e.AddedItems[0];
                // The event is declared with RoutedEventHandler, so handlers must cast the args to
                // StringChangedEventArgs to read the chosen type.
                var newEvent = new StringChangedEventArgs(TypeChanged, addedItem);
                // The event bubbles, so parent elements can handle it without subscribing to this
                // control directly.
                RaiseEvent(newEvent);
            }
        }

        #endregion Private Methods

    }
}
