/*
 * Code-behind for a list of customers and projects: when the customer list selection changes, it
 * collapses the customer expander and opens the project expander, so the view moves from choosing
 * a customer to the projects section.
 */
using System.Windows;
using System.Windows.Controls;
using Belranor.AirSuite.App.AirAudits;
using Belranor.AirSuite.App.EventArgs;

namespace Belranor.AirSuite.App.Controls.Audits
{
    /// <summary>
    ///     Interaction logic for CustomerProjectsListControl.xaml
    /// </summary>
    public partial class CustomerProjectsListControl
    {
        public CustomerProjectsListControl()
        {
            InitializeComponent();
        }

        private void ListViewCustomers_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            expCustomerSection.IsExpanded = false;
            expProjectSection.IsExpanded = true;
        }
    }
}
