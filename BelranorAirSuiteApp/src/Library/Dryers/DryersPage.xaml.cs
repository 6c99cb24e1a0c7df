using System.Windows;
using Microsoft.ApplicationInsights;
using Microsoft.ApplicationInsights.DataContracts;
using Belranor.AirSuite.App.Controls;
using Belranor.AirSuite.Client;
using Belranor.AirSuite.Service;
using GalaSoft.MvvmLight.Messaging;
using Belranor.AirSuite.App.ViewModel;

namespace Belranor.AirSuite.App.Library.Dryers
{
    /// <summary>
    /// Interaction logic for DryersPage.xaml
    /// </summary>
    public partial class DryersPage : AirSuitePage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DryersPage"/> class.
        /// </summary>
        public DryersPage()
        {
            // Builds the page from DryersPage.xaml; no other setup happens here.
            InitializeComponent();
        }
    }
}
