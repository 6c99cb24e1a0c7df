/*
 * Code-behind for a WPF user control whose constructor only loads the XAML-defined layout of the
 * component through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

using GalaSoft.MvvmLight.Messaging;

using Belranor.AirSuite.App.ViewModel;


namespace Belranor.AirSuite.App.Simulators.SystemComparisons.Systems
{
    public partial class SystemComparisonControl : UserControl
    {

        public SystemComparisonControl()
        {
            InitializeComponent();
        }

        private void btnColorSelector_Click(object sender, RoutedEventArgs e)
        {
        }
    }
}
