using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Belranor.AirSuite.Core;
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Core.AuthModels;
using Belranor.AirSuite.Core.CalculatorModels;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Core.Units.Distance;
using Belranor.AirSuite.Core.Units.Flow;
using Belranor.AirSuite.Core.Units.Power;
using Belranor.AirSuite.Core.Units.Pressure;
using Belranor.AirSuite.Core.Units.Temperature;
using Belranor.AirSuite.Core.Units.Volume;
using Belranor.AirSuite.Repository.Data;
using Belranor.AirSuite.Service.Models.Calculators;
using Belranor.AirSuite.Service.Services.Calculators;
using Belranor.AirSuite.Service.Services.Interfaces;
using Belranor.AirSuite.Service.Services.Units;
using Xunit;

namespace Belranor.AirSuite.Tests.Service
{
    public class CalculatorTests
    {
        // 68 °F (20 °C) at sea level: 14.69595 psi, vapour 0.16954 psi at 50 %, filter 27.68 inH2O = 1 psi.
        private const string Site = " InputAmbientTemperature=68 InputElevation=0 InputInletFilterPressureDrop=27.68 InputAmbientRelativeHumidity=50";
        // 5000 ft: 12.26671 psi; inlet correction -(14.5038 - p) / p * 100 hp = -18.23712; compression ratio
        // correction at 100 psi, one stage, exponent 0.395 / 1.395: 8.79952 hp.
        private const string Power = "InputElevation=5000 InputRatedDischarge=100 InputStages=1";
        // Table rows: 0.339 psi at 68 °F (half of it at 50 %), 14.696 psi at sea level and 14.17 psi at 1000 ft;
        // filter 1 psi.
        private const string Storage = "RequiredStandardFlow=100 AmbientTemperature=68 Elevation=1000 InletFilterPressureDrop=27.68 AmbientRelativeHumidity=50";

        /// <summary>
        /// Each stored type id reaches its class, which works out its outputs from the stored inputs (the lookups
        /// loaded by the factory) and saves them again under the same type id.
        /// </summary>
        [Theory]
        [InlineData(1, "InputRequiredStandardFlow=100" + Site, "Required ACFM", 107.2258)] // 100 * 14.5038 / (14.69595 - 1 - 0.16954)
        [InlineData(2, "InputRequiredActualFlow=100" + Site, "Required SCFM", 93.2611)] // 100 * 13.52641 / 14.5038
        [InlineData(3, "InputRequiredStandardFlow=100" + Site, "Required Actual Flow", 107.2258)]
        [InlineData(4, "InputRequiredActualFlow=100" + Site, "Required Standard Flow", 93.2611)]
        [InlineData(5, "InputStandardPower=100 " + Power, "Total Corrected Power", 90.5624)] // 100 - 18.23712 + 8.79952
        [InlineData(6, "InputMeasuredPower=100 InputMeasuredDischarge=100 " + Power, "Total Corrected Power", 109.4376)] // 100 + 18.23712 - 8.79952
        [InlineData(7, Storage, "RequiredAcfm", 111.5342)] // 100 * 14.5 / (14.17 - 1 - 0.1695)
        [InlineData(8, Storage, "RequiredAcfm", 111.5342)]
        [InlineData(9, Storage, "RequiredAcfm", 111.5342)]
        [InlineData(10, Storage, "RequiredAcfm", 111.5342)]
        [InlineData(11, Storage, "RequiredAcfm", 111.5342)]
        // A sea-level site: 100 * 14.5 / (14.696 - 1 - 0.1695)
        [InlineData(11, "RequiredStandardFlow=100 AmbientTemperature=68 Elevation=0 InletFilterPressureDrop=27.68 AmbientRelativeHumidity=50", "RequiredAcfm", 107.1970)]
        [InlineData(12, Storage, "RequiredAcfm", 111.5342)]
        public async Task StoredCalculator_GivesItsOutputAndType(int type, string inputs, string output, double expected)
        {
            var calculator = await Factory().InitializeAsync(Stored(type, inputs));

            var saved = calculator.GetCalculator();

            Assert.Equal(type, saved.CalculatorTypeId);
            Assert.Equal((decimal)expected, decimal.Round(saved.Outputs.Single(x => x.OutputName == output).OutputValue, 4));
        }

        [Fact]
        public async Task HumidityOver100_IsRefused()
        {
            var calculator = await Factory().InitializeAsync(Stored(3, "InputRequiredStandardFlow=100 InputAmbientTemperature=68 InputElevation=0 InputInletFilterPressureDrop=0 InputAmbientRelativeHumidity=150"));

            Assert.False(calculator.IsValid());
        }

        /// <summary>
        /// SCFM to ACFM swapped takes its ACFM as input and gives the 100 SCFM back; the storage and ambient pairs swap too.
        /// </summary>
        [Fact]
        public async Task SwapType_GivesThePairedCalculator()
        {
            var factory = Factory();
            var calculator = await factory.InitializeAsync(Stored(1, "InputRequiredStandardFlow=100" + Site));
            calculator.Calculate();

            var swapped = calculator.SwapType().GetCalculator();

            Assert.Equal((int)CalculatorTypes.AcfmToScfm, swapped.CalculatorTypeId);
            Assert.Equal(100m, decimal.Round(swapped.Outputs.Single(x => x.OutputName == "Required SCFM").OutputValue, 4));
            var storage = (await factory.InitializeAsync(Stored(8, Storage))).SwapType();
            Assert.IsType<StorageSizingKnownVolumeCfm>(storage);
            Assert.Equal(storage.Types[0], storage.Type);
            Assert.IsType<AmbientSaturatedVaporPressure>((await factory.InitializeAsync(Stored(10, Storage))).SwapType());
        }

        /// <summary>
        /// A copied ambient calculator has its type names and works out the same output from copies of the inputs,
        /// so saving the copy leaves the original's input rows alone.
        /// </summary>
        [Fact]
        public async Task Copy_GivesTheSameTypeAndOutput()
        {
            var original = await Factory().InitializeAsync(Stored(10, Storage));
            var copy = original.Copy();

            Assert.Equal("Ambient Atmospheric Pressure", copy.Type);
            Assert.Empty(copy.GetCalculator().Inputs.Intersect(original.GetCalculator().Inputs));
            Assert.Equal(111.5342m, decimal.Round(copy.GetCalculator().Outputs.Single(x => x.OutputName == "RequiredAcfm").OutputValue, 4));
        }

        /// <summary>
        /// A new calculator filled in, saved and built again from the saved entity keeps its type and outputs.
        /// </summary>
        [Fact]
        public async Task SaveAndReload_KeepsTypeAndOutputs()
        {
            var factory = Factory();
            var calculator = await factory.InitializeAsync(CalculatorTypes.AmbientAtmosphericPressure);
            foreach (var input in Stored(10, Storage).Inputs)
            {
                calculator.UpdateUnitInput(input.InputName, input.InputValue);
            }

            var saved = calculator.GetCalculator();
            var reloaded = (await factory.InitializeAsync(new Calculator(saved))).GetCalculator();

            Assert.Equal((int)CalculatorTypes.AmbientAtmosphericPressure, reloaded.CalculatorTypeId);
            Assert.Equal(111.5342m, decimal.Round(reloaded.Outputs.Single(x => x.OutputName == "RequiredAcfm").OutputValue, 4));
            Assert.Equal(saved.Outputs.Select(x => x.OutputValue), reloaded.Outputs.Select(x => x.OutputValue));
        }

        /// <summary>
        /// A saved calculator deleted through the service leaves no calculator, input or output row.
        /// </summary>
        [Fact]
        public async Task Delete_RemovesTheStoredCalculatorAndItsRows()
        {
            var project = StoredProject(10);

            var entity = (await Factory().InitializeAsync(Stored(10, Storage))).GetCalculator();
            entity.ProjectId = project.Id;
            // SQL Server makes the rows' ids; Effort does not, so they are given here.
            foreach (var row in entity.Inputs.Cast<BaseEntity>().Concat(entity.Outputs)) row.Id = Guid.NewGuid();
            foreach (var row in entity.Inputs) row.ProjectId = project.Id;
            foreach (var row in entity.Outputs) row.ProjectId = project.Id;
            using (var unitOfWork = new UnitOfWork(new BelranorDataContext()))
            {
                var service = new CalculatorService(unitOfWork);
                await service.DeleteAsync(await service.SaveAsync(entity));
            }

            using (var context = new BelranorDataContext())
            {
                Assert.False(context.Calculators.Any(x => x.ProjectId == project.Id));
                Assert.False(context.Set<CalculatorInput>().Any(x => x.ProjectId == project.Id));
                Assert.False(context.Set<CalculatorOutput>().Any(x => x.ProjectId == project.Id));
            }
        }

        /// <summary>
        /// A project stored for a user and customer, and the calculator types its calculators are of.
        /// </summary>
        internal static Project StoredProject(params int[] types)
        {
            var project = new Project { Name = "Plant 1", DateModified = DateTime.Now, ProjectCustomer = new ProjectCustomer { Name = "Acme" } };
            var customer = new Customer { Name = "Acme", Address = "1 Main St", City = "Town", PostalCode = "1", DateModified = DateTime.Now, Projects = { project } };
            using (var context = new BelranorDataContext())
            {
                context.Set<UserProfile>().Add(new UserProfile { DateModified = DateTime.Now, Customers = new List<Customer> { customer }, Projects = new List<Project> { project } });
                foreach (var type in types.Where(x => context.CalculatorTypes.Find(x) == null)) context.CalculatorTypes.Add(new CalculatorType { Id = type, Name = "Type " + type });
                context.SaveChanges();
            }

            return project;
        }

        private static Calculator Stored(int type, string inputs) => new Calculator
        {
            CalculatorTypeId = type,
            Inputs = inputs.Split(' ').Select(x => x.Split('='))
                .Select(x => new CalculatorInput(x[0]) { InputValue = decimal.Parse(x[1], CultureInfo.InvariantCulture) }).ToList()
        };

        internal static CalculatorFactory Factory()
        {
            var vaporPressures = new Lookup((68, 0.339m));
            var ambientPressure = new AmbientPressureCalculator();
            return new CalculatorFactory(vaporPressures, new Lookup((0, 14.696m), (1000, 14.17m)), new StandardActualFlowHelper(vaporPressures, ambientPressure),
                new UnitService(), new PowerCorrectionForAltitudeHelper(ambientPressure));
        }

        /// <summary>
        /// A lookup table whose rows are there only once InitializeAsync has run.
        /// </summary>
        private class Lookup : ILookupVaporPressureService, ILookupElevationPressureService
        {
            private readonly Dictionary<int, decimal> _rows = new Dictionary<int, decimal>();
            private readonly (int Key, decimal Pressure)[] _table;
            public Lookup(params (int Key, decimal Pressure)[] table) { _table = table; }
            public Task InitializeAsync() { foreach (var row in _table) _rows[row.Key] = row.Pressure; return Task.CompletedTask; }
            public decimal GetByTemperature(int temperature) => _rows.TryGetValue(temperature, out var p) ? p : DefaultDecimal.UnsetValue;
            public decimal GetByElevation(int elevation) => GetByTemperature(elevation);
        }

        /// <summary>
        /// The user's units are the standard ones.
        /// </summary>
        private class UnitService : ICombinedUnitService
        {
            public IDistance GetDistance() => new DistanceFeet();
            public IDistance GetDistance(decimal standardValue) => new DistanceFeet(standardValue);
            public IFlow GetFlow() => new FlowScfm();
            public IFlow GetFlow(decimal standardValue) => new FlowScfm(standardValue);
            public IPower GetPower() => new PowerHp();
            public IPower GetPower(decimal standardValue) => new PowerHp(standardValue);
            public IPressure GetPressure() => new PressurePoundsPerSquareInch();
            public IPressure GetPressure(decimal standardValue) => new PressurePoundsPerSquareInch(standardValue);
            public ITemperature GetTemperature() => new TemperatureFahrenheit();
            public ITemperature GetTemperature(decimal standardValue) => new TemperatureFahrenheit(standardValue);
            public IVolume GetVolume() => new VolumeGallons();
            public IVolume GetVolume(decimal standardValue) => new VolumeGallons(standardValue);
            public string GetMonetary() => "$";
        }
    }
}
