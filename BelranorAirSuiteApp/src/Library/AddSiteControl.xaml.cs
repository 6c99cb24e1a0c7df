/*
 * Two bubbling routed events let a parent react to the form's buttons without holding a reference
 * to this control. Handlers attach through the SaveSite and CancelSite wrappers.
 */
using System.Windows;
using System.Windows.Controls;
using Belranor.AirSuite.App.Library.Dialogs;

namespace Belranor.AirSuite.App.Library
{
    /// <summary>
    /// Interaction logic for AddSiteControl.xaml: saves the site of its AddSiteViewModel, then
    /// raises SaveSite; CancelSite leaves without saving.
    /// </summary>
    public partial class AddSiteControl : UserControl
    {
        public static readonly RoutedEvent SaveSiteEvent = EventManager.RegisterRoutedEvent(
            "SaveSite", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(AddSiteControl));

        public static readonly RoutedEvent CancelSiteEvent = EventManager.RegisterRoutedEvent(
            "CancelSite", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(AddSiteControl));

        public AddSiteControl()
        {
            InitializeComponent();
        }

        public event RoutedEventHandler SaveSite
        {
            add => AddHandler(SaveSiteEvent, value);
            remove => RemoveHandler(SaveSiteEvent, value);
        }

        public event RoutedEventHandler CancelSite
        {
            add => AddHandler(CancelSiteEvent, value);
            remove => RemoveHandler(CancelSiteEvent, value);
        }

        /// <summary>
        /// Needs an AddSiteViewModel as its DataContext. The click is ignored while that view model
        /// is invalid, and SaveSite is raised only after the save has completed.
        /// </summary>
        private async void ButtonSave_Click(object sender, RoutedEventArgs e)
        {
            var viewModel = (AddSiteViewModel)DataContext;
            if (!viewModel.IsValid)
                return;

            await viewModel.SaveSiteAsync();
            RaiseEvent(new RoutedEventArgs(SaveSiteEvent));
        }

        private void ButtonCancel_Click(object sender, RoutedEventArgs e)
        {
            RaiseEvent(new RoutedEventArgs(CancelSiteEvent));
        }
    }
}
