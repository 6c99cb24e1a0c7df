/*
 * MahApps Metro custom dialog whose content comes entirely from its XAML; the code only runs
 * InitializeComponent.
 */
using MahApps.Metro.Controls.Dialogs;
using System.Windows;

namespace Belranor.AirSuite.App.Users
{
    /// <summary>
    /// Interaction logic for RegistrationErrorDialog.xaml
    /// </summary>
    public partial class RegistrationErrorDialog : CustomDialog
    {
        public RegistrationErrorDialog()
        {
            InitializeComponent();
        }
    }
}
