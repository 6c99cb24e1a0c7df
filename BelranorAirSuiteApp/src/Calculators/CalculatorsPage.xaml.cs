/*
 * Connects the calculator page's controls to a CalculatorsViewModel taken from the XAML
 * DataContext. On load it sends the user to the projects page when the view model's project
 * collection is empty, then broadcasts Calculators as the top-nav destination. Control events for
 * adding, copying, removing, retyping and selecting calculators, and for changing sites, are
 * passed to the view model's sub-view-models. Selecting a calculator pushes its types, summary and
 * site into the view model and re-subscribes its OutputChanged, so valid output changes stamp a
 * calculation date and save the calculators. Adding a calculator also logs a user activity.
 */
using System;
using System.Linq;
using System.Windows;
using GalaSoft.MvvmLight.Messaging;
using Microsoft.Practices.ServiceLocation;
using Belranor.AirSuite.App.AirAudits;
using Belranor.AirSuite.App.Controls;
using Belranor.AirSuite.App.EventArgs;
using Belranor.AirSuite.App.Navigation;
using Belranor.AirSuite.Core.AuthModels.UserActivities;
using Belranor.AirSuite.Service.Models.Calculators;
using Belranor.AirSuite.Service.Users;

namespace Belranor.AirSuite.App.Calculators
{
    /// <summary>
    ///  Code Behind for the Calculators page.
    /// </summary>
    public partial class CalculatorsPage : AirSuitePage
    {
        private readonly CalculatorsViewModel _vm;

        /// <summary>
        ///  Calculators Page. Creates a new instance of
        ///  the Calculators page.
        /// </summary>
        public CalculatorsPage()
        {
            InitializeComponent();

            // This must follow InitializeComponent, which sets the DataContext; a DataContext of
            // another type makes the cast throw.
            _vm = (CalculatorsViewModel)DataContext;
            Loaded += PageLoaded;
        }

        private void PageLoaded(object sender, RoutedEventArgs e)
        {
            // With no project entries the page moves to ProjectsPage, passing Calculators as the
            // destination; the top-nav message below is still sent in that case.
            if (!_vm.Project.Any())
            {
                System.Windows.Navigation.NavigationService
                    .GetNavigationService(this)
                    .Navigate(new ProjectsPage(TopNavDestination.Calculators));
            }
            Messenger.Default.Send(TopNavDestination.Calculators, "SetTopNav");
        }

        private void SelectedCustomerControl_OnPageChange(object sender, RoutedEventArgs e)
        {
            // The routed args are expected to be PageNavigationEventArgs; any other type makes
            // this cast throw.
            var pageNaveEventArgs = (PageNavigationEventArgs)e;
            NavigationService.Navigate(pageNaveEventArgs.Destination);
        }

        private async void ButtonPrint_OnClick(object sender, RoutedEventArgs e)
        {
            await _vm.RenderCalculatorReportAsync();
        }

        private async void AddCalculatorControl_OnAddCalculator(object sender, RoutedEventArgs e)
        {
            var args = (CalculatorChangedEventArgs)e;
            var calculator = args.SelectedCalculator;

            _vm.SelectedCalculatorsViewModel.AddCalculator(calculator);

            // The activity is logged only after the calculator is added, and is recorded with the
            // calculator's header.
            await ServiceLocator.Current
                .GetInstance<IUserActivityService>()
                .AddEventAsync(new AddCalculatorUserActivity(calculator.Header));
        }

        private void SelectedCalculatorsControl_OnSelectedCalculatorChanged(object sender, RoutedEventArgs e)
        {
            var args = (CalculatorChangedEventArgs)e;
            var calculator = args.SelectedCalculator;

            // Unsubscribe from the event prior to initializing changes.
            calculator.OutputChanged -= OutputChanged;

            _vm.CalculatorTypeViewModel.SetTypes(calculator.Types, calculator.Type);
            // An EmptyCalculator marks that no real calculator is selected.
            _vm.IsCalculatorSelected = !(calculator is EmptyCalculator);
            _vm.ActiveCalculatorViewModel.ActiveCalculator = calculator;
            _vm.CalculatorSummaryViewModel.SetSummary(calculator);
            _vm.CalculatorSiteViewModel.SetCalculatorSite(calculator);

            // Re-add the event after updating the summary.
            calculator.OutputChanged += OutputChanged;
            calculator.CalculatorSummaryChanged += _vm.CalculatorSummaryChanged;
        }

        private async void OutputChanged(object sender, System.EventArgs eventArgs)
        {
            // Invalid output is ignored: no calculation date is set and nothing is saved.
            if (!((ICalculator)sender).IsValid()) { return; }

            _vm.CalculatorSummaryViewModel.SetCalculationDate();
            await _vm.SaveCalculatorsAsync();
        }

        private void CalculatorTypeControl_OnSelectedTypeChanged(object sender, RoutedEventArgs e)
        {
            var args = (StringChangedEventArgs)e;
            var type = args.SelectedString;

            _vm.SelectedCalculatorsViewModel.ChangeSelectedCalculatorType(type);
        }

        private async void SelectedCalculatorsControl_OnCalculatorRemoved(object sender, RoutedEventArgs e)
        {
            var args = (CalculatorChangedEventArgs)e;
            var calculator = args.SelectedCalculator;

            await _vm.RemoveCalculatorAsync(calculator);
        }

        private void CalculatorSiteControl_OnSelectedSiteChanged(object sender, RoutedEventArgs e)
        {
            var args = (SiteChangedEventArgs)e;
            var site = args.SelectedSite;

            _vm.ActiveCalculatorViewModel.UpdateInputsBySite(site);
        }

        private async void ButtonCopy_OnClick(object sender, RoutedEventArgs e)
        {
            // The copy is added to the selected calculators and saved straight away.
            var calculator = _vm.ActiveCalculatorViewModel.CopyCalculator();
            _vm.SelectedCalculatorsViewModel.AddCalculator(calculator);

            await _vm.SaveCalculatorsAsync();
        }
    }
}
