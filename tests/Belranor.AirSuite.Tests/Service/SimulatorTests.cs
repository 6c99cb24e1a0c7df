using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using Belranor.AirSuite.Core.AppDataFiles;
using Belranor.AirSuite.Core.Enums.Calculations;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Core.ReportingModels;
using Belranor.AirSuite.Core.SimulatorModels;
using Belranor.AirSuite.Core.SimulatorModels.SystemComparisons;
using Belranor.AirSuite.Core.Simulators.SystemComparisons;
using Belranor.AirSuite.Core.Simulators.SystemComparisons.Output;
using Belranor.AirSuite.Core.Units.Flow;
using Belranor.AirSuite.Repository.Interfaces;
using Belranor.AirSuite.Repository.SimulatorRepositories;
using Belranor.AirSuite.Service.AppDataFiles;
using Belranor.AirSuite.Service.Audits.Sites;
using Belranor.AirSuite.Service.Models.Simulators;
using Belranor.AirSuite.Service.Simulators;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Compressors;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.Compressors;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.SequenceModes;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Systems;
using Xunit;

namespace Belranor.AirSuite.Tests.Service
{
    /// <summary>
    /// The three simulators run through the container as the App wires them. Every compressor here
    /// is single stage, rated at 105 psi and run between 100 and 110 psi, so its average pressure is
    /// its rated pressure and the flow, overrun and pressure corrections are all nil; motors are
    /// 100 % efficient with no fan. Power is then package kW times the control's percent power.
    /// </summary>
    public class SimulatorTests
    {
        private readonly ControlsOutputs _controlsOutputs = new ControlsOutputs();
        private readonly BasicOutputs _basicOutputs = new BasicOutputs();
        private readonly SystemOutputs _systemOutputs = new SystemOutputs();
        private readonly IContainer _container;

        public SimulatorTests()
        {
            _container = ServiceContainer.Build(b =>
            {
                b.RegisterInstance(_controlsOutputs).As<IControlsSimOutputRepository>();
                b.RegisterInstance(_basicOutputs).As<IBasicSimOutputComparisonRepository>();
                b.RegisterInstance(new RangePoints()).As<ISystemRangePerformancePointRepository>();
                b.RegisterInstance(_systemOutputs).As<ISystemComparisonOutputRepository>().As<IAppLineDataFileService<OutputSystemShift>>();
            });
        }

        [Fact]
        public async Task ControlsComparison_GivesEachControlItsCurve()
        {
            var comparison = new ControlsComparison(null, null)
            {
                NominalHp = 100, RatedFlow = 400, RatedPressure = 105, LoadPressure = 100, UnloadPressure = 110,
                CompressorControls = new List<SimulatorControl>
                {
                    new SimulatorControl { Model = "VSD", ControlType = "Variable Speed Drive", CompressorType = "Single Stage Lubricated Rotary Screw", UnloadPowerPercent = 25 },
                    new SimulatorControl { Model = "Inlet", ControlType = "Inlet Modulation No Blow Down", CompressorType = "Single Stage Lubricated Rotary Screw", UnloadPowerPercent = 25 },
                    new SimulatorControl { Model = "VSD VD", ControlType = "Variable Speed With Var. Displacement", CompressorType = "Single Stage Lubricated Rotary Screw", UnloadPowerPercent = 30 }
                }
            };

            var output = await _container.Resolve<IControlsComparisonOutputFactory>().BuildOutput(comparison);

            // The package is 100 kW, so kW = percent power. Points every 400/20 = 20 acfm from
            // 0.0001 to 400: 21. At 200 acfm (50 %): VSD with 25 % unload runs
            // 25 + (53.125 - 25) / 50 * 50 = 53.125; inlet modulation 70 + 0.3 * 50 = 85. At zero
            // flow: 25 and 70. VSD with variable displacement and 30 % unload runs
            // 30 + (42.06 - 30) / 39 * flow % up to 39 %, flow % + 3 from 39 to 50 % and flow % from
            // 59 %: 36.185 at 80 acfm (20 %), 53 at 200 and 100 at 400.
            Assert.Same(output, _controlsOutputs.Items.Single());
            Assert.Equal(new[] { 21, 21, 21 }, output.Controls.Select(c => c.DataPoints.Count));
            Assert.Equal(new[] { 53.125, 85, 53 }, output.Controls.Select(c => Round(c.DataPoints.Single(p => p.Scfm == 200).PackageKilowatts)));
            Assert.Equal(new[] { 25.0, 70, 30 }, output.Controls.Select(c => Round(c.PowerAtZeroFlow)));
            Assert.Equal(new[] { 36.185, 100 }, output.Controls.Last().DataPoints.Where(p => p.Scfm == 80 || p.Scfm == 400).Select(p => Round(p.PackageKilowatts)));
        }

        [Fact]
        public async Task BasicComparison_GivesEachCompressorItsCurveAndAnnualCost()
        {
            var comparison = new BasicComparison(null, null)
            {
                LoadPressure = 100, UnloadPressure = 110, SystemVolume = 100,
                IncludeAnnualCost = true, AverageFlow = 100, PowerCost = 0.10m, AnnualOperatingHours = 8000,
                Compressors = { CagiCompressor(0, "Variable Speed Drive", 200), CagiCompressor(1, "Inlet Modulation No Blow Down", 150) }
            };

            var output = await _container.Resolve<IBasicComparisonOutputFactory>().BuildOutput(comparison);

            // Points every 11 acfm (200/20 = 10 is whole, so 11) plus the maxima 200 and 150, each
            // compressor up to its rating: 21 and 15. 50 kW packages. At 110 acfm: VSD at 55 % runs
            // 0.9375 * 55 + 6.25 = 57.8125 % = 28.906 kW; inlet modulation at 73.33 % runs
            // 70 + 0.3 * 73.33 = 92 % = 46 kW. At the average 100 acfm for 8000 h at $0.10: VSD
            // 53.125 % = 26.5625 kW, $21,250; inlet modulation 90 % = 45 kW, $36,000.
            Assert.Same(output, _basicOutputs.Items.Single());
            Assert.Equal(new[] { 21, 15 }, output.Compressors.Select(c => c.DataPoints.Count));
            Assert.Equal(new[] { 28.906, 46 }, output.Compressors.Select(c => Round(c.DataPoints.Single(p => p.Scfm == 110).PackageKilowatts)));
            Assert.Equal(new[] { 21250.0, 36000 }, output.Compressors.Select(c => Round(c.AnnualCost)));
        }

        /// <summary>
        /// A library compressor without specs is placed in a basic comparison with empty specs, its
        /// load pressure the empty specs' rated pressure.
        /// </summary>
        [Fact]
        public void CagiCompressor_FromALibraryCompressorWithoutSpecs_TakesEmptySpecs()
        {
            var compressor = new SimulatorCagiCompressor(new Compressor { ModelNumber = "R-110", Manufacturer = "Acme", CompressorSpecs = null });

            Assert.NotNull(compressor.CompressorSpecs);
            Assert.Equal(new CompressorSpecs().RatedFullLoadPressure, compressor.LoadPressure);
        }

        [Fact]
        public async Task SystemComparison_SavesPowerCostAndPaybackAgainstTheBase()
        {
            var projectId = Guid.NewGuid();
            var comparison = new SimulatorSystemComparison { LifeCycleYears = 10, Systems = { BaseSystem(), AlternativeSystem() } };

            await _container.Resolve<ISystemComparisonService>().SaveSystemComparisonsAsync(comparison, projectId);

            // Shifts: 150 acfm for 8 h x 5 d x 50 wk = 2000 h, 50 acfm for 16 h x 5 d x 50 wk = 4000 h;
            // $0.10/kWh, $10/kW a month. Base: one 50 kW non-cycling machine, 50 kW in both shifts:
            // 300 MWh = $30,000, peak 50 kW = $6,000, upkeep $1,000: $37,000. Alternative, machine
            // order: 25 kW non-cycling base load then a 25 kW VSD trim. 150 acfm: 25 + 25 x 53.125 %
            // = 38.281 kW; 50 acfm: 25 kW and the trim idle. 176.5625 MWh = $17,656.25, peak
            // 38.281 kW = $4,593.75, upkeep $1,000: $23,250. Savings $13,750 a year pay back the
            // $27,500 it costs in 2 years.
            var saved = _systemOutputs.Items;
            Assert.Equal(new[] { 300, 176.56 }, saved.Select(s => Round(s.AnnuaKiloWattHours / 1000, 2)));
            Assert.Equal(new[] { 50, 38.281 }, saved.Select(s => Round(s.PeakDemand)));
            Assert.Equal(new[] { 37000.0, 23250 }, saved.Select(s => Round(s.AnnualCost, 0)));
            Assert.Equal(new[] { 0, 13750.0 }, saved.Select(s => Round(s.AnnualSavings, 0)));
            Assert.Equal(new[] { 0, 2.0 }, saved.Select(s => Round(s.SimplePayback)));
        }

        [Fact]
        public async Task SystemComparison_StartsEachRunWithoutThePeakOfTheLast()
        {
            var service = _container.Resolve<ISystemComparisonService>();
            await service.SaveSystemComparisonsAsync(new SimulatorSystemComparison { LifeCycleYears = 10, Systems = { BaseSystem() } }, Guid.NewGuid());
            var alternative = AlternativeSystem();
            alternative.IsBaseSystem = true;

            await service.SaveSystemComparisonsAsync(new SimulatorSystemComparison { LifeCycleYears = 10, Systems = { alternative } }, Guid.NewGuid());

            // The first run peaks at 50 kW; the second at its own 38.281 kW, $4,593.75 a year.
            Assert.Equal((38.281, 4593.75), (Round(_systemOutputs.Items.Single().PeakDemand), Round(_systemOutputs.Items.Single().DemandCost, 2)));
        }

        [Fact]
        public async Task SystemComparison_SavesABaseSystemWhoseCompressorsAreAllOff()
        {
            var baseSystem = BaseSystem();
            baseSystem.Compressors[0].IsOn = false;

            await _container.Resolve<ISystemComparisonService>().SaveSystemComparisonsAsync(
                new SimulatorSystemComparison { LifeCycleYears = 10, Systems = { baseSystem, AlternativeSystem() } }, Guid.NewGuid());

            // Nothing runs in the base: no energy and no peak, only the $1,000 upkeep of its idle
            // machine; the alternative runs as before at $23,250 a year.
            Assert.Equal(new[] { 0, 38.281 }, _systemOutputs.Items.Select(s => Round(s.PeakDemand)));
            Assert.Equal(new[] { 1000.0, 23250 }, _systemOutputs.Items.Select(s => Round(s.AnnualCost, 0)));
        }

        /// <summary>
        /// 250 acfm on three 100 acfm machines, the first of them the trim: machine order fills
        /// them in turn; load share runs each at 250/300; selected trim fills the other two and
        /// leaves the trim the last 50.
        /// </summary>
        [Theory]
        [InlineData("Machine Order", 100, 100, 50)]
        [InlineData("Load Share", 83.33, 83.33, 83.33)]
        [InlineData("Selected Trim", 50, 100, 100)]
        public void SequencingMode_DistributesTheDemand(string mode, double first, double second, double third)
        {
                        var compressors = _container.Resolve<ISystemCompressorInputFactory>().GetCompressors(
                new List<SystemCompressor> { Compressor(0, "Variable Speed Drive", 100, 25, true), Compressor(1, "Non-Cycling", 100, 25), Compressor(2, "Non-Cycling", 100, 25) },
                _container.Resolve<ISiteConditionsFactory>().GetSiteConditions(Site()), 100);
            var corrected = compressors.Select(c => new CorrectedShiftCompressor(c, c.LoadPressure, c.LoadPressure, c.RatedFlow));

            var flows = _container.Resolve<ISequenceModeInputFactory>().GetSequenceMode(mode, compressors)
                .DistributeFlow(new FlowAcfm(250), corrected.ToList());

            Assert.Equal(new[] { first, second, third }, flows.OrderBy(c => c.Index).Select(c => Math.Round((double)c.DistributedFlow.GetValueAsAcfm(), 2)));
        }

        #region Inputs

        private static double Round(decimal value, int digits = 3) => Math.Round((double)value, digits);

        private static SimulatorCagiCompressor CagiCompressor(int index, string controlType, decimal ratedAcfm) => new SimulatorCagiCompressor
        {
            Id = Guid.NewGuid(), CompressorIndex = index, Name = controlType, IsOn = true, Stages = 1, ControlType = controlType,
            CompressorSpecs = Specs(ratedAcfm, 50)
        };

        private static SystemCompressor Compressor(int index, string controlType, decimal ratedAcfm, decimal packageKw, bool isTrim = false) => new SystemCompressor
        {
            Id = Guid.NewGuid(), Index = index, Name = controlType, Type = "Single Stage Lubricated Rotary Screw", Stages = 1,
            ControlType = controlType, LoadPressure = 100, UnloadPressure = 110, IsTrim = isTrim, AnnualMaintenanceCost = 500,
            CompressorSpecs = Specs(ratedAcfm, packageKw)
        };

        private static CompressorSpecs Specs(decimal ratedAcfm, decimal packageKw) => new CompressorSpecs
        {
            RatedFullLoadCapacity = ratedAcfm, RatedFullLoadPressure = 105, RatedPackage = packageKw, RatedFullLoadAirendPower = packageKw / 0.746m,
            MainMotorEfficiency = 100, FanMotorEfficiency = 100, AuxPower = 0, RatedUnloadPower = 0, RatedUnloadPercent = 0
        };

        private static SimulatorSystem BaseSystem()
        {
            var system = System(Compressor(0, "Non-Cycling", 200, 50));
            system.IsBaseSystem = true;
            system.Compressors[0].AnnualMaintenanceCost = 1000;
            return system;
        }

        private static SimulatorSystem AlternativeSystem()
        {
            var system = System(Compressor(0, "Non-Cycling", 100, 25), Compressor(1, "Variable Speed Drive", 100, 25));
            system.Compressors[1].EquipmentCost = 20000;
            system.Compressors[1].InstallationCost = 7500;
            return system;
        }

        /// <summary>
        /// At 364.2 ft the air pressure is the standard 14.5038 psi, so the altitude correction is nil.
        /// </summary>
        private static SystemSite Site() => new SystemSite { Elevation = 364.2m, AverageTemperature = 68, AverageHumidity = 0 };

        private static SimulatorSystem System(params SystemCompressor[] compressors) => new SimulatorSystem
        {
            Id = Guid.NewGuid(), Name = compressors.Length + " compressors", IsOn = true, SequencingMode = "Machine Order", SystemVolume = 100,
            Site = Site(),
            Utility = new SystemUtility { BaseRate = 0.10m, DemandRate = 10 },
            ShiftSet = new SystemShiftSet
            {
                FlowUnitTypeId = (int)FlowUnitTypes.Acfm,
                Shifts =
                {
                    new SystemShift { Index = 0, ShiftName = "Day", HoursPerShift = 8, DaysPerWeek = 5, WeeksPerYear = 50, RequiredFlow = 150 },
                    new SystemShift { Index = 1, ShiftName = "Night", HoursPerShift = 16, DaysPerWeek = 5, WeeksPerYear = 50, RequiredFlow = 50 }
                }
            },
            Compressors = compressors.ToList()
        };

        #endregion

        private class ControlsOutputs : ServiceContainer.Saved<ControlComparisonOutputSummary>, IControlsSimOutputRepository { }
        private class BasicOutputs : ServiceContainer.Saved<BasicComparisonOutputSummary>, IBasicSimOutputComparisonRepository { }
        private class RangePoints : ServiceContainer.Saved<SystemRangePerformancePoint>, ISystemRangePerformancePointRepository { }

        /// <summary>
        /// In-memory stand-in of the saved system outputs of a project and of the shift lines file.
        /// </summary>
        private class SystemOutputs : ISystemComparisonOutputRepository, IAppLineDataFileService<OutputSystemShift>
        {
            public List<SystemComparisonOutputSystem> Items { get; } = new List<SystemComparisonOutputSystem>();
            public Task SaveAsync(Guid projectId, IList<SystemComparisonOutputSystem> systems) { Items.AddRange(systems); return Task.CompletedTask; }
            public Task DeleteAsync(Guid projectId) { Items.Clear(); return Task.CompletedTask; }
            public void InitializeFile(IAppLineDataFile fileHeader) { }
            public void AppendLine(OutputSystemShift line) { }
            public void CloseFile() { }
        }
    }
}
