using System;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Threading;
using GalaSoft.MvvmLight.Messaging;
using Microsoft.Practices.ServiceLocation;
using Belranor.AirSuite.Service.Users;

namespace Belranor.AirSuite.App
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class AirSuiteApplication : Application
    {
        /// <summary>
        /// Runs before App.xaml's resources (and so the ViewModelLocator) are created: the
        /// database file, the sign-in cache and the attachments live in the "DataDirectory", and
        /// the version gate and the database backup name read AirSuiteVersion.
        /// </summary>
        public AirSuiteApplication()
        {
            var dataDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                ConfigurationManager.AppSettings["ProgramDataLocation"], "Data");
            Directory.CreateDirectory(dataDirectory);
            AppDomain.CurrentDomain.SetData("DataDirectory", dataDirectory);

            UserActivityService.AirSuiteVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        /// <summary>
        /// An error no page handled is logged and shown in MainWindow's error dialog
        /// (MainViewModel listens for "ErrorMessage").
        /// </summary>
        private void Application_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            ServiceLocator.Current.GetInstance<IUserActivityService>().TrackException(e.Exception);
            Messenger.Default.Send(e.Exception.Message, "ErrorMessage");
            e.Handled = true;
        }
    }
}
