using System.Windows.Controls;


namespace Belranor.AirSuite.App.Settings.Controls
{
    /// <summary>
    /// Interaction logic for EmailControl.xaml
    /// </summary>
    public partial class EmailControl : UserControl
    {

        public EmailControl()
        {
            // Builds the layout from the markup; named elements are null before this call.
            InitializeComponent();
        }
    }
}
