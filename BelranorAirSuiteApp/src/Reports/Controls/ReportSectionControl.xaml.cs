using System.Windows;
using System.Windows.Controls;
using Belranor.AirSuite.App.EventArgs;

namespace Belranor.AirSuite.App.Reports.Controls
{
    /// <summary>
    /// Lists the templates of one report group: a check adds the template's sections to the
    /// combined report (ReportChecked), a save exports the template alone (SaveReport).
    /// </summary>
    public partial class ReportSectionControl : UserControl
    {
        public static readonly RoutedEvent Checked = EventManager.RegisterRoutedEvent(nameof(ReportChecked),
            RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ReportSectionControl));

        public static readonly RoutedEvent Save = EventManager.RegisterRoutedEvent(nameof(SaveReport),
            RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ReportSectionControl));

        public ReportSectionControl()
        {
            InitializeComponent();
        }

        public event RoutedEventHandler ReportChecked
        {
            add => AddHandler(Checked, value);
            remove => RemoveHandler(Checked, value);
        }

        public event RoutedEventHandler SaveReport
        {
            add => AddHandler(Save, value);
            remove => RemoveHandler(Save, value);
        }

        private void CheckBoxReport_Click(object sender, RoutedEventArgs e)
        {
            var checkBox = (CheckBox)sender;
            RaiseEvent(new ReportSelectionChangedEventArgs(Checked, (IReportTemplateViewModel)checkBox.DataContext,
                checkBox.IsChecked == true));
        }

        /// <summary>
        /// The template of the clicked row becomes the section's selected template, which the
        /// page exports.
        /// </summary>
        private void ButtonSaveReport_Click(object sender, RoutedEventArgs e)
        {
            ((ReportSectionViewModel)DataContext).SetSelectedTemplate((IReportTemplateViewModel)((Button)sender).DataContext);
            RaiseEvent(new RoutedEventArgs(Save));
        }
    }
}
