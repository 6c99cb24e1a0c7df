using System.Windows;
using System.Windows.Controls;
using Belranor.AirSuite.App.ViewModel;

namespace Belranor.AirSuite.App.Library.Controls
{
    /// <summary>
    /// Interaction logic for SiteFixedLocationControl.xaml
    /// </summary>
    public partial class SiteFixedLocationControl : UserControl
    {
        public SiteFixedLocationControl()
        {
            // Validation_Error is empty, so validation errors in this fixed form never change the
            // view model's invalid field count.
            InitializeComponent();
        }

        /// <summary>
        /// Handles the Error event of the Validation control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ValidationErrorEventArgs"/> instance containing the event data.</param>
        private void Validation_Error(object sender, ValidationErrorEventArgs e)
        {
        }
    }
}
