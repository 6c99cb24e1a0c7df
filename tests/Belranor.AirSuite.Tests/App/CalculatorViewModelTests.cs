/*
 * Tests the App's calculator view models against real calculator objects built over the in-class
 * Lookup, which answers only the single row each instance is given. Each test awaits the
 * calculator's InitializeAsync before any input is set. It then either attaches a view model with
 * SetCalculator and types into the view model's properties, or feeds the calculator by key and
 * reads the view model's outputs. The ActiveCalculator test first builds an Autofac container
 * holding StandardToActualViewModel and installs it as the global service locator, before the
 * ActiveCalculatorViewModel is created.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Autofac;
using Autofac.Extras.CommonServiceLocator;
using Belranor.AirSuite.App.Calculators.Controls.Main;
using Belranor.AirSuite.App.Calculators.Controls.Types;
using Belranor.AirSuite.Core;
using Belranor.AirSuite.Core.CalculatorModels;
using Belranor.AirSuite.Service.Models.Calculators;
using Belranor.AirSuite.Service.Services.Interfaces;
using Microsoft.Practices.ServiceLocation;
using Xunit;

namespace Belranor.AirSuite.Tests.App
{
    /// <summary>
    /// On the App side, a calculator view model feeds what is typed to its calculator and shows
    /// what comes back.
    /// </summary>
    public class CalculatorViewModelTests
    {
        /// <summary>
        /// 100 SCFM at 68 °F, 1000 ft (14.17 psi), 27.68 inH2O (1 psi), 50 % (0.1695 psi): 100 * 14.5 / 13.0005.
        /// </summary>
        [Fact]
        public async Task StorageSizingViewModel_ShowsTheOutputOfWhatIsTyped()
        {
            var calculator = new StorageSizingKnownFlow(new Lookup(68, 0.339m), new Lookup(1000, 14.17m), new Calculator());
            // The calculator is initialized before the view model is attached, so every input
            // below is set on an initialized calculator.
            await calculator.InitializeAsync();
            var vm = new StorageSizingKnownFlowViewModel();
            vm.SetCalculator(calculator);

            // The inputs use 68 °F and 1000 ft because these are the only keys the two Lookup
            // instances hold.
            vm.RequiredStandardFlow = 100;
            vm.AmbientTemperature = 68;
            vm.Elevation = 1000;
            vm.InletFilterPressureDrop = 27.68m;
            vm.AmbientRelativeHumidity = 50;

            // Compared after rounding to four decimal places, so only those places have to match.
            Assert.Equal(111.5342m, decimal.Round(vm.OutputRequiredAcfm, 4));
        }

        /// <summary>
        /// A site fill on a type 7-12 calculator shows the site's conditions in its view model's boxes.
        /// </summary>
        [Fact]
        public async Task StorageSizingViewModel_ShowsTheSiteConditionsAfterASiteFill()
        {
            var calculator = new StorageSizingKnownFlow(new Lookup(68, 0.339m), new Lookup(1000, 14.17m), new Calculator());
            await calculator.InitializeAsync();
            var vm = new StorageSizingKnownFlowViewModel();
            vm.SetCalculator(calculator);
            // Elevation is typed as 500 first, so the assertion shows the site fill overwriting a
            // value already in the box rather than filling an empty one.
            vm.Elevation = 500;

            // The fill goes to the calculator, not to the view model, so the view model has to
            // take up the calculator's new inputs to show them.
            calculator.SetInputsBySite(new CurrentSiteConditions(1000, 68, 50));

            // The expected order shows the CurrentSiteConditions arguments land as elevation,
            // temperature and humidity, in that order.
            Assert.Equal(new[] { 1000m, 68m, 50m }, new[] { vm.Elevation, vm.AmbientTemperature, vm.AmbientRelativeHumidity });
        }

        /// <summary>
        /// Two stored type 12 calculators picked in turn on the page each show their own result: 100 and 150 SCFM
        /// under the conditions above.
        /// </summary>
        [Fact]
        public async Task ActiveCalculator_ShowsTheResultOfEachPickedStorageSizingCalculator()
        {
            var builder = new ContainerBuilder();
            builder.RegisterType<StandardToActualViewModel>();
            var container = builder.Build();
            // The locator is installed before ActiveCalculatorViewModel is created, and it can
            // resolve only StandardToActualViewModel.
            ServiceLocator.SetLocatorProvider(() => new AutofacServiceLocator(container));
            var active = new ActiveCalculatorViewModel(null);
            var results = new List<decimal>();

            foreach (var flow in new[] { 100m, 150m })
            {
                var calculator = new StorageSizingKnownFlow(new Lookup(68, 0.339m), new Lookup(1000, 14.17m), new Calculator());
                await calculator.InitializeAsync();
                // Inputs here go straight to the calculator under string keys that match the view
                // model's property names.
                calculator.UpdateUnitInput("RequiredStandardFlow", flow);
                calculator.UpdateUnitInput("AmbientTemperature", 68);
                calculator.UpdateUnitInput("Elevation", 1000);
                calculator.UpdateUnitInput("InletFilterPressureDrop", 27.68m);
                calculator.UpdateUnitInput("AmbientRelativeHumidity", 50);

                // The storage sizing view model's output is read right after each assignment, so
                // the second pick has to replace the first pick's result.
                active.ActiveCalculator = calculator;
                results.Add(decimal.Round(active.StorageSizingKnownFlowViewModel.OutputRequiredAcfm, 4));
            }

            // The second value is the first multiplied by 1.5, since 150 SCFM is 1.5 times 100
            // SCFM and every other input is the same.
            Assert.Equal(new[] { 111.5342m, 167.3013m }, results);
        }

        /// <summary>
        /// The ambient view models send the required flow under the calculator's own input key.
        /// </summary>
        [Fact]
        public async Task AmbientViewModel_SendsTheRequiredFlowToItsCalculator()
        {
            var calculator = new AmbientAtmosphericPressure(new Lookup(68, 0.339m), new Lookup(1000, 14.17m), new Calculator());
            await calculator.InitializeAsync();
            var vm = new AmbientAtmosphericPressureViewModel();
            vm.SetCalculator(calculator);

            // Only the flow is typed, because the test checks that it arrives as
            // InputRequiredScfm, the key this calculator uses for its required flow.
            vm.RequiredAcfm = 100;

            Assert.Equal(100m, calculator.InputRequiredScfm);
        }

        /// <summary>
        /// A type 9-11 result reaches its view model: 100 * 14.5 / 13.0005, as in the storage sizing case.
        /// </summary>
        [Fact]
        public async Task AmbientViewModel_ShowsTheOutputOfWhatIsTyped()
        {
            var calculator = new AmbientAtmosphericPressure(new Lookup(68, 0.339m), new Lookup(1000, 14.17m), new Calculator());
            await calculator.InitializeAsync();
            var vm = new AmbientAtmosphericPressureViewModel();
            vm.SetCalculator(calculator);

            vm.RequiredAcfm = 100;
            vm.AmbientTemperature = 68;
            vm.Elevation = 1000;
            vm.InletFilterPressureDrop = 27.68m;
            vm.AmbientRelativeHumidity = 50;

            // For this calculator type the result is read from RequiredScfm.
            Assert.Equal(111.5342m, decimal.Round(vm.RequiredScfm, 4));
        }

        /// <summary>
        /// Serves both lookup interfaces from one dictionary, so a single class can stand in for
        /// the vapor pressure lookup or the elevation pressure lookup.
        /// </summary>
        private class Lookup : ILookupVaporPressureService, ILookupElevationPressureService
        {
            private readonly Dictionary<int, decimal> _rows = new Dictionary<int, decimal>();
            public Lookup(int key, decimal pressure) { _rows[key] = pressure; }
            public Task InitializeAsync() => Task.CompletedTask;
            /// <summary>
            /// A key other than the stored row gives DefaultDecimal.UnsetValue instead of throwing.
            /// </summary>
            public decimal GetByTemperature(int temperature) => _rows.TryGetValue(temperature, out var p) ? p : DefaultDecimal.UnsetValue;
            /// <summary>
            /// Elevation reads the same dictionary as temperature, so which row answers depends
            /// only on the key the instance was built with.
            /// </summary>
            public decimal GetByElevation(int elevation) => GetByTemperature(elevation);
        }
    }
}
