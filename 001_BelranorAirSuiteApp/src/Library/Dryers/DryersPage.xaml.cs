using System.Windows;
using Microsoft.ApplicationInsights;
using Microsoft.ApplicationInsights.DataContracts;
using Belranor.AirSuite.App.Controls;
using Belranor.AirSuite.App.Helpers;
using Belranor.AirSuite.App.Library.Designers;
using Belranor.AirSuite.App.Properties;
using Belranor.AirSuite.Client;
using Belranor.AirSuite.Service;
using GalaSoft.MvvmLight.Messaging;
using Belranor.AirSuite.App.Messages;
using Belranor.AirSuite.App.ViewModel;
using Belranor.AirSuite.Client.Core;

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
