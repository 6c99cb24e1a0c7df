/*
 * Shows one utility read-only. The constructor loads the chosen utility into the view model from
 * the page's DataContext and records a page view with the user activity service. Cancel returns to
 * a new UtilitiesPage.
 */
using GalaSoft.MvvmLight.Ioc;
using Microsoft.ApplicationInsights;
using Microsoft.Practices.ServiceLocation;
using Belranor.AirSuite.Core.AuthModels;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Repository.Data;
using Belranor.AirSuite.Service.Services.Interfaces;
using Belranor.AirSuite.Service.Users;

namespace Belranor.AirSuite.App.Library
{
	public partial class ViewUtilityPage
	{
		private readonly ViewUtilityViewModel _vm;

		public ViewUtilityPage(Belranor.AirSuite.Core.LibraryModels.Utility selectedModel)
		{
			InitializeComponent();
			// DataContext comes from the Locator's ViewUtility binding during
			// InitializeComponent. The selected utility is loaded into it.
			_vm = (ViewUtilityViewModel)DataContext;
			_vm.SetModel(selectedModel);

			// The page view is reported under the runtime type name, so a derived page would be
			// recorded under its own name.
			ServiceLocator.Current.GetInstance<IUserActivityService>().TrackPageView(GetType().Name);
		}

		#region Commands
		private void ButtonCancel_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			var navigationService = NavigationService.GetNavigationService(this);
			// The null-conditional call makes the click do nothing when the page is not hosted in
			// a navigation container.
			navigationService?.Navigate(new UtilitiesPage());
		}
		#endregion
	}
}
