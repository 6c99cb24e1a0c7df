using GalaSoft.MvvmLight.Messaging;
using Belranor.AirSuite.App.ViewModel;
using Belranor.AirSuite.Client;
using Belranor.AirSuite.Service;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Belranor.AirSuite.App.Library.Controls
{
    /// <summary>
    /// Interaction logic for SiteLocationControl.xaml
    /// </summary>
    public partial class SiteLocationControl : UserControl
    {
        /// <summary>
        /// The Validation_Error handler is wired to the Validation.Error event in XAML rather than
        /// in this constructor.
        /// </summary>
        public SiteLocationControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Handles the Error event of the Validation control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ValidationErrorEventArgs"/> instance containing the event data.</param>
        private void Validation_Error(object sender, ValidationErrorEventArgs e)
        {
            // do not execute if there is no data
            if (DataContext == null) return;

            // The cast throws if the DataContext is set to anything that does not derive from
            // ValidatedViewModel.
            var viewModel = (ValidatedViewModel)DataContext;

            // Each field that starts failing raises Added and each that recovers raises Removed,
            // so the count holds the number of currently failing fields.
            if (e.Action == ValidationErrorEventAction.Added)
            {
                viewModel.InvalidPropertyCount++;
                return;
            }
            // Any action other than Added is treated as Removed, so the count only balances when
            // every Added is later matched by one Removed.
            viewModel.InvalidPropertyCount--;
        }
    }
}
