/*
 * Tracks which site is shown for the current calculator. When the calculator has no site, it falls
 * back to the customer's site that LoadAsync fetched. SetSelectedSite writes a chosen site into
 * the calculator bound by SetCalculatorSite. Opening and closing dialogs is delegated to the
 * parent, so SetParent must be called before the dialog command or CloseDialogAsync is used.
 */
using System.Threading.Tasks;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using MahApps.Metro.Controls.Dialogs;
using Belranor.AirSuite.App.AirAudits.Dialogs;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Service.Models.Calculators;
using Belranor.AirSuite.Service.Services.Interfaces;

namespace Belranor.AirSuite.App.Calculators.Controls.Main
{
	public class CalculatorSiteViewModel : ViewModelBase
	{
		/// <summary>
		/// Set through SetParent. All dialog calls go through it.
		/// </summary>
		private CalculatorsViewModel _parentViewModel;
		private readonly ICustomerSiteService _customerSiteService;
		private ICalculator _calculator;
		private Site _customerSite;
		private SelectSiteViewModel _selectSiteViewModel;
		private string _siteName;

		public CalculatorSiteViewModel(ICustomerSiteService customerSiteService)
		{
			SelectSiteViewModel = new SelectSiteViewModel();
			_customerSiteService = customerSiteService;
		}

		public SelectSiteViewModel SelectSiteViewModel
		{
			get => _selectSiteViewModel;
			set => Set(ref _selectSiteViewModel, value);
		}

		public string SiteName
		{
			get => _siteName;
			set => Set(ref _siteName, value);
		}

		/// <summary>
		/// This needs SetCalculatorSite to have run first, so that _calculator is set. The display
		/// shows the site's City, not its full name.
		/// </summary>
		public void SetSelectedSite(Site site)
		{
			SiteName = site.City;
			_calculator.Site = site;
		}

		public async Task LoadAsync()
		{
			await SelectSiteViewModel.LoadAsync();
			_customerSite = await _customerSiteService.GetSiteByProjectCustomerAsync();
		}

		/// <summary>
		/// The getter builds a new command instance on every access.
		/// </summary>
		public RelayCommand<BaseMetroDialog> ShowDialogCommand => new RelayCommand<BaseMetroDialog>(async dialog =>
		{
			await _parentViewModel.ShowDialogAsync(dialog);
		});

		public async Task CloseDialogAsync()
		{
			await _parentViewModel.CloseDialogAsync();
		}

		/// <summary>
		/// The calculator is stored even when it is an EmptyCalculator, so a later SetSelectedSite
		/// still writes into it. In that case SiteName keeps its previous value.
		/// </summary>
		public void SetCalculatorSite(ICalculator calculator)
		{
			_calculator = calculator;
			
			if(calculator is EmptyCalculator)
			{
				return;
			}

			if (calculator.Site == null)
			{
				// This is null until LoadAsync has completed, or when the customer has no site.
				SiteName = _customerSite?.City;
				return;
			}

			SiteName = calculator.Site.City;
		}

		public void SetParent(CalculatorsViewModel parentViewModel)
		{
			_parentViewModel = parentViewModel;
		}
	}
}
