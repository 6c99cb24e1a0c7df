/*
 * Code-behind for the shift entry view: edits in the hours-per-shift, days-per-week and
 * weeks-per-year boxes ask the view model to recompute annual hours, and keystrokes into those
 * boxes are filtered to digits and a single decimal point.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Belranor.AirSuite.App.AirAudits.Controls
{
    /// <summary>
    /// Interaction logic for AuditShiftControl.xaml
    /// </summary>
    public partial class AuditShiftControl : UserControl
    {
        private AuditShiftViewModel _vm = null;

        public AuditShiftControl()
        {
            InitializeComponent();
            Loaded += OnLoaded;
        }

        private void OnLoaded(object sender, RoutedEventArgs routedEventArgs)
        {
            // The view model is captured only once the control has loaded; until then _vm is null
            // and UpdateShifts does nothing.
            _vm = (AuditShiftViewModel)DataContext;
        }

        private void TextBoxHoursPerShift_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            UpdateShifts();
        }

        private void TextBoxDaysPerWeek_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            UpdateShifts();
        }

        private void TextBoxWeeksPerYear_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            UpdateShifts();
        }

        private void UpdateShifts()
        {
            _vm?.UpdateAnnualHours();
        }

        private void TextBoxHoursPerShift_OnPreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            OnPreviewTextInput(sender,e);
        }

        private void TextBoxDaysPerWeek_OnPreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            OnPreviewTextInput(sender, e);
        }
        private void TextBoxWeeksPerYear_OnPreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            OnPreviewTextInput(sender, e);
        }

        /// <summary>
        /// Marking the event handled drops the input before the text box sees it. The last
        /// character of e.Text must be a digit, or the input must be "." while the box holds no
        /// period yet; e.g. with "8.5" in the box, "7" is accepted and "." is dropped.
        /// </summary>
        private void OnPreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            bool periodKeys = false;
            if (e.Text == "." && !((TextBox)sender).Text.Contains("."))
            {
                periodKeys = true;
            }

            if (!(char.IsDigit(e.Text, e.Text.Length - 1) || periodKeys))
            {
                e.Handled = true;
            }
        }
    }
}
