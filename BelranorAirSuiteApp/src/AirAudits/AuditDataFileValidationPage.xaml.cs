/*
 * Builds the audit data file validation page from its XAML markup through InitializeComponent, on
 * top of the AirSuitePage base.
 */
using Belranor.AirSuite.App.Controls;

namespace Belranor.AirSuite.App.AirAudits
{
    /// <summary>
    /// Interaction logic for AuditDataFileValidationPage.xaml
    /// </summary>
    public partial class AuditDataFileValidationPage : AirSuitePage
    {
        public AuditDataFileValidationPage()
        {
            InitializeComponent();
        }
    }
}
