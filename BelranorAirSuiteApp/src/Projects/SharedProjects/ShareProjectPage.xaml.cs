/*
 * Code-behind that takes its view model from the DataContext set in XAML and reruns the email
 * check on every keystroke.
 */
using Belranor.AirSuite.App.Projects.Controls;
using System.Windows;
using System.Windows.Controls;
using Belranor.AirSuite.App.Controls;

namespace Belranor.AirSuite.App.Projects.SharedProjects
{
    public partial class ShareProjectPage : AirSuitePage
    {
        private readonly ShareProjectViewModel _vm;

        public ShareProjectPage()
        {
            InitializeComponent();

            // This must come after InitializeComponent, which sets DataContext. Any other type
            // there makes the cast throw.
            _vm = (ShareProjectViewModel) DataContext;
        }

      

        private async void TextBoxShareToEmail_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            await _vm.CheckEmailAsync();
        }
    }
}
