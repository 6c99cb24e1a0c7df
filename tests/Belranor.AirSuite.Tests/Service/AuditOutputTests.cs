using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Threading.Tasks;
using Autofac;
using Belranor.AirSuite.Core.AppDataFiles;
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Core.ReportingModels;
using Belranor.AirSuite.Core.SettingsModels;
using Belranor.AirSuite.Repository.AuditRepositories;
using Belranor.AirSuite.Repository.Data;
using Belranor.AirSuite.Service.AppDataFiles;
using Belranor.AirSuite.Service.Audits;
using Belranor.AirSuite.Service.Services.Interfaces;
using Newtonsoft.Json;
using Xunit;
using UnitIds = Belranor.AirSuite.Core.Units.Enums.Units;

namespace Belranor.AirSuite.Tests.Service
{
    /// <summary>
    /// AuditOutputFactory (with the shifts), resolved from a container wired as the App's
    /// ServiceModule wires the Service, turns a small audit's logger channels into compressor
    /// points, system points, summaries, shifts, the .dat files and the histograms.
    /// </summary>
    public class AuditOutputTests : IDisposable
    {
        /// <summary>
        /// Site at sea level, 68 °F, 0% humidity: 101325 Pa = 14.69595 psia, no vapour pressure,
        /// so scfm = acfm × 14.69595 / 14.5038 × 528 / 528.
        /// </summary>
        internal const decimal SeaLevelScfmPerAcfm = 101325m / 6894.757m / 14.5038m;

        private readonly string _folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        public void Dispose()
        {
            if (Directory.Exists(_folder)) Directory.Delete(_folder, true);
        }

        [Fact]
        public async Task SmallAudit_GivesHandCalculatedPointsSummaryShiftsFilesAndHistograms()
        {
            // Monday 14:00, 720 samples of 10 s: samples 0-359 in Shift 1, 360-719 in Shift 2.
            // A (kW logger, 100 hp airend, 500 acfm at 100 psig, Load/Unload at 70%):
            //   0-359 loaded 74.6 kW (100 hp) at 100 psig: 500 acfm, no pressure correction;
            //   360-539 unloaded 22.38 kW (30 hp, above the 3 hp minimum): running, no flow;
            //   540-719 0 kW: off.
            // B (Amps AC logger at 460 V, PF 0.85, 100 hp airend, 400 acfm at 100 psig):
            //   100 A × 460 × 0.85 × 1.73 / 1000 = 67.643 kW (90.7 hp, loaded);
            //   0-599 at 90 psig: 400 × (1 + 0.0005 × 10) = 402 acfm; 600-719 at 0 psig: off.
            var scfmA = 500m * SeaLevelScfmPerAcfm;
            var scfmB = 402m * SeaLevelScfmPerAcfm;
            var graph = new AuditGraph();
            var audit = graph.MakeAudit(new DateTime(2024, 1, 1, 14, 0, 0), 10, 720,
                Compressor("A", 0, "Load/Unload", 500m),
                Compressor("B", 1, "Load/Unload", 400m, 460m, 0.85m),
                i => i < 360 ? 74.6m : i < 540 ? 22.38m : 0m, i => 100m,
                i => 100m, i => i < 600 ? 90m : 0m);

            using (var factory = graph.Container.Resolve<IAuditOutputFactory>())
            {
                await factory.BuildOutputAsync(audit, "Project", "Customer", _folder);
            }

            // Compressor points
            var pointsA = graph.Store<IList<AuditOutputCompressorPoint>>().ReadData(new AuditCompressorPointsDataFile(audit.Id, audit.Compressors[0].Id));
            var pointsB = graph.Store<IList<AuditOutputCompressorPoint>>().ReadData(new AuditCompressorPointsDataFile(audit.Id, audit.Compressors[1].Id));
            Assert.Equal((true, 74.6m), (pointsA[0].IsCompressorRunning, pointsA[0].PackageKilowatts));
            Assert.Equal(scfmA, pointsA[0].Scfm, 8);
            Assert.Equal((true, 0m, 22.38m), (pointsA[400].IsCompressorRunning, pointsA[400].Scfm, pointsA[400].PackageKilowatts));
            Assert.Equal((false, 0m, 0m), (pointsA[600].IsCompressorRunning, pointsA[600].Scfm, pointsA[600].PackageKilowatts));
            Assert.Equal((true, 67.643m, 90m), (pointsB[0].IsCompressorRunning, pointsB[0].PackageKilowatts, pointsB[0].Pressure));
            Assert.Equal(scfmB, pointsB[0].Scfm, 8);
            // An off point keeps its package power.
            Assert.Equal((false, 0m, 67.643m), (pointsB[650].IsCompressorRunning, pointsB[650].Scfm, pointsB[650].PackageKilowatts));

            // System points: 0-359 both loaded, 360-539 A unloaded, 540-599 B alone, 600-719 none.
            var system = graph.Store<IList<AuditOutputSystemPoint>>().ReadData(new AuditSystemPointsDataFile(audit.Id));
            Assert.Equal(720, system.Count);
            Assert.Equal((142.243m, 95m, 90m), (system[0].RunningPower, system[0].AveragePressure, system[0].AbsoluteMinimumRunningPressure));
            Assert.Equal(scfmA + scfmB, system[0].RunningFlow, 8);
            Assert.Equal((90.023m, 95m), (system[400].RunningPower, system[400].AveragePressure));
            Assert.Equal((67.643m, 90m), (system[550].RunningPower, system[550].AveragePressure));
            Assert.Equal((false, 0m, 67.643m, 0m, 100m), (system[650].IsSystemRunning, system[650].RunningPower,
                system[650].AbsolutePower, system[650].AbsoluteMinimumPressure, system[650].AbsoluteMaximumPressure));
            // 300 s average = 30 samples; sample 374 averages 15 of each of the first two spans.
            Assert.Equal((scfmA + scfmB + scfmB) / 2, system[374].RunningAverageFlow, 8);
            Assert.Equal(scfmA + scfmB, system[0].RunningAverageFlow, 8);

            // System summary: 600 running samples of 720.
            var summary = graph.Saved<AuditOutputSystemSummary>().Single();
            var totalFlow = 360 * (scfmA + scfmB) + 240 * scfmB;
            // Power: 360 × 142.243 + 180 × 90.023 + 60 × 67.643 = 71470.2 over 600 = 119.117 kW.
            Assert.Equal((119.117m, 94.5m), (summary.AveragePower, summary.AveragePressure));
            Assert.Equal(totalFlow / 600, summary.AverageFlow, 8);
            Assert.Equal(5m / 6, summary.PercentRunTime, 10);
            // Minimum demand (120 s = 12 samples held on both sides) is B alone; the maximum
            // demand (900 s = 90 samples) is the first span, from the log start.
            Assert.Equal((67.643m, 90m), (summary.RunningMinimumPower, summary.RunningMinimumPressure));
            Assert.Equal(scfmB, summary.RunningMinimumFlow, 8);
            Assert.Equal((0m, 142.243m, 0m, 100m), (summary.AbsoluteMinimumPower, summary.MaximumPower, summary.AbsoluteMinimumPressure, summary.MaximumPressure));
            Assert.Equal((142.243m, new DateTime(2024, 1, 1, 14, 0, 0), new DateTime(2024, 1, 1, 16, 0, 0)), (summary.MaximumDemand, summary.MaximumDemandTime, summary.LogEndDate));
            // Demand: 10 $/kW × 142.243 × 12 months. Energy: A 57.19333 kW (30884.4 / 540) × 0.75
            // × 8760 h × 0.1 $ = 37576.02, B 67.643 × 5/6 × 876 = 49379.39.
            Assert.Equal((17069.16m, 720 * 4), (summary.DemandAnnualCost, summary.SamplesCollected));
            Assert.Equal(86955.41m, summary.EnergyAnnualCost, 6);
            Assert.Equal(119.117m * 8760 * 5 / 6, summary.TotalAnnualKiloWattHours, 6);
            Assert.Equal(71470.2m / totalFlow * 100, summary.AverageEfficiency, 10);

            // Compressor summaries
            var compressorSummaries = graph.Saved<AuditOutputCompressorSummary>().OrderBy(x => x.Name).ToList();
            Assert.Equal((0.75m, 57.19333333m, 37576.02m, 100m), (compressorSummaries[0].RunTimePercent, compressorSummaries[0].AveragePower,
                compressorSummaries[0].AnnualCost, compressorSummaries[0].AveragePressure));
            // A's 500 rated acfm at the site is converted as its points are.
            Assert.Equal((Math.Round(scfmA * 2 / 3, 8), Math.Round(scfmA, 8)), (compressorSummaries[0].AverageFlow, compressorSummaries[0].RatedFlowAtSiteConditions));
            Assert.Equal((0.83333333m, 67.643m, 90m), (compressorSummaries[1].RunTimePercent, compressorSummaries[1].AveragePower, compressorSummaries[1].AveragePressure));

            // System shifts: 8760 h / 720 samples = 12.1667 h each; Shift 2's power is
            // (180 × 90.023 + 180 × 67.643) / 360, off points' power included.
            var shifts = graph.Saved<AuditSystemShift>().ToList();
            Assert.Equal(new[] { "Shift 1", "Shift 2", "Shift 3", "Saturday", "Sunday" }, shifts.Select(x => x.ShiftName));
            Assert.Equal(new[] { 4380m, 4380m, 0m, 0m, 0m }, shifts.Select(x => Math.Round(x.AnnualHours, 10)));
            Assert.Equal(new[] { 142.243m, 78.833m, 0m, 0m, 0m }, shifts.Select(x => x.AveragePower));
            Assert.Equal(scfmA + scfmB, shifts[0].AverageFlow, 8);
            Assert.Equal(scfmB * 2 / 3, shifts[1].AverageFlow, 8);

            // Compressor shifts: running samples × 12.1667 h; cost = hours × 0.1 $ × average kW;
            // capacity from the uncorrected acfm over the rated acfm.
            var compressorShifts = graph.Saved<AuditCompressorShift>().ToList();
            Assert.Equal(10, compressorShifts.Count);
            var a1 = compressorShifts.Single(x => x.CompressorIndex == 0 && x.ShiftIndex == 1);
            var a2 = compressorShifts.Single(x => x.CompressorIndex == 0 && x.ShiftIndex == 2);
            var b2 = compressorShifts.Single(x => x.CompressorIndex == 1 && x.ShiftIndex == 2);
            Assert.Equal((4380m, 32674.8m, 1m, 1m), (Math.Round(a1.AnnualHours, 10), Math.Round(a1.Cost, 10), a1.PercentCapacity, a1.PercentRunTime));
            Assert.Equal((2190m, 4901.22m, 0m, 0.5m), (Math.Round(a2.AnnualHours, 10), Math.Round(a2.Cost, 10), a2.PercentCapacity, a2.PercentRunTime));
            Assert.Equal((2920m, 1m), (Math.Round(b2.AnnualHours, 10), b2.PercentCapacity));
            Assert.Equal(2m / 3, b2.PercentRunTime, 10);

            // The .dat files: six flow columns (two padded), then the demand file's running
            // averages of flow and pressure.
            var flowFile = File.ReadAllLines(Path.Combine(_folder, "AirSuiteFlow.dat"));
            Assert.Equal(("5,2024,1,1400,0,10,8,8,0,0,0,0", "15,506.62,407.33,0,0,0,0", "15,0,0,0,0,0,0", 721),
                (flowFile[0], flowFile[1], flowFile[720], flowFile.Length));
            var demandFile = File.ReadAllLines(Path.Combine(_folder, "AirSuiteDemand.dat"));
            Assert.Equal(("5,2024,1,1400,0,10,8,2,0,0,0,0", "15,913.95,95.0,0,0,0,0", 721), (demandFile[0], demandFile[1], demandFile.Length));

            // Histograms: 10 flow bars of 100 (top flow 913.95), the top one holding the 360
            // samples of the first span; pressure bars of 5 from 0 to 95, 600 samples at 90-95.
            var bars = graph.Saved<HistogramBar>().ToList();
            var flowBars = bars.Where(x => x.UnitsId == 3).ToList();
            var pressureBars = bars.Where(x => x.UnitsId == 17).ToList();
            Assert.Equal((10, "900-1000", 50m, 100m), (flowBars.Count, flowBars[9].ConciseCategoryLabel, flowBars[9].Percent, Math.Round(flowBars[9].Cumulative, 10)));
            Assert.Equal((19, "90-95"), (pressureBars.Count, pressureBars[18].ConciseCategoryLabel));
            Assert.Equal(600m / 720 * 100, pressureBars[18].Percent, 10);
        }

        internal static AuditCompressor Compressor(string name, int index, string controlType, decimal ratedCapacity,
            decimal volts = 0, decimal powerFactor = 0) => new AuditCompressor
        {
            Id = Guid.NewGuid(),
            Name = name,
            Index = index,
            ControlType = controlType,
            Stages = 1,
            PowerDataFileVolts = volts,
            PowerDataFilePowerFactor = powerFactor,
            CompressorSpecs = new CompressorSpecs
            {
                // No fan or aux power and 100% motors: airend hp = kW / 0.746 = package kW / 0.746.
                RatedFullLoadAirendPower = 100,
                RatedPackage = 80,
                MainMotorEfficiency = 100,
                FanMotorEfficiency = 100,
                AuxPower = 0,
                // 14.92 kW = 20 hp unloaded: an airend unload percent of 20.
                RatedUnloadPower = 14.92m,
                RatedFullLoadPressure = 100,
                RatedFullLoadCapacity = ratedCapacity,
                LoadedPercent = 70,
            }
        };

        /// <summary>
        /// The Service as ServiceModule registers it (ServiceContainer), with the app-data file
        /// store, the unit of work, the compressor shift repository and the user's unit settings
        /// as in-memory stand-ins.
        /// </summary>
        internal class AuditGraph
        {
            private readonly List<Tuple<string, object[]>> _calls = new List<Tuple<string, object[]>>();

            public AuditGraph()
            {
                Container = ServiceContainer.Build(builder =>
                {
                    builder.RegisterGeneric(typeof(MemoryAppDataFileService<>)).As(typeof(IAppDataFileService<>)).SingleInstance();
                    builder.RegisterInstance(Recorder.Of<IUnitOfWork>(_calls));
                    builder.RegisterInstance(Recorder.Of<IAuditCompressorShiftRepository>(_calls));
                    builder.RegisterInstance<IUserSettingsCache>(new SettingsCache());
                });
            }

            public IContainer Container { get; }

            public IAppDataFileService<T> Store<T>() => Container.Resolve<IAppDataFileService<T>>();

            /// <summary>
            /// Every T passed to the stand-in repositories, in call order.
            /// </summary>
            public IEnumerable<T> Saved<T>() => _calls.SelectMany(x => x.Item2).SelectMany(x => x is IEnumerable<object> many ? many : new[] { x }).OfType<T>();

            /// <summary>
            /// One logger file with a power and a pressure channel per compressor, stored as the
            /// import stores them.
            /// </summary>
            public AirAudit MakeAudit(DateTime logStart, int sampleRate, int samples, AuditCompressor a, AuditCompressor b,
                Func<int, decimal> powerA, Func<int, decimal> pressureA, Func<int, decimal> powerB, Func<int, decimal> pressureB)
            {
                var audit = new AirAudit
                {
                    Id = Guid.NewGuid(),
                    AnnualHours = 8760,
                    IsSufficientAuditData = true,
                    ShiftSet = new ShiftSet(),
                    Site = new AuditSite { Elevation = 0, AverageTemperature = 68, AverageHumidity = 0 },
                    Utility = new AuditUtility { BaseRate = 0.1m, DemandRate = 10 },
                    Compressors = new List<AuditCompressor> { a, b },
                };
                var channels = new List<DataFileChannelHeader>();
                var values = new[] { powerA, pressureA, powerB, pressureB };
                foreach (var compressor in audit.Compressors)
                {
                    compressor.AirAuditId = audit.Id;
                    compressor.PowerChannelId = Guid.NewGuid();
                    compressor.PressureChannelId = Guid.NewGuid();
                    channels.Add(new DataFileChannelHeader { DataFileChannelId = compressor.PowerChannelId, Units = compressor.PowerDataFileVolts > 0 ? "Amps AC" : "kW" });
                    channels.Add(new DataFileChannelHeader { DataFileChannelId = compressor.PressureChannelId, Units = "psig" });
                }

                for (var c = 0; c < channels.Count; c++)
                {
                    channels[c].ChannelNumber = c + 1;
                    var data = Enumerable.Range(0, samples).Select(i => new ChannelValue { SampleValue = values[c](i) }).ToList();
                    Store<IList<ChannelValue>>().WriteData(new AuditChannelDataFile(audit.Id, channels[c].DataFileChannelId, data));
                }

                audit.DataFiles = new List<AuditDataFile>
                {
                    new AuditDataFile
                    {
                        AirAuditId = audit.Id, LogStart = logStart, SampleRate = sampleRate, TotalSamples = samples, Channels = channels,
                        DateSampleRatePartialHeader = $"5,{logStart.Year},{logStart.DayOfYear},{logStart:HHmm},0,{sampleRate},",
                    }
                };
                return audit;
            }
        }

        /// <summary>
        /// Keeps each value as the JSON the real store writes, so later changes to the written
        /// list do not reach it.
        /// </summary>
        private class MemoryAppDataFileService<T> : IAppDataFileService<T>
        {
            private readonly Dictionary<string, string> _files = new Dictionary<string, string>();

            private static string Key(IAppDataFile<T> file) => $"{file.ProjectId}/{file.ProjectSubDirectory}/{file.EntityId}";

            public T ReadData(IAppDataFile<T> appData) => JsonConvert.DeserializeObject<T>(_files[Key(appData)]);

            public void WriteData(IAppDataFile<T> appData) => _files[Key(appData)] = JsonConvert.SerializeObject(appData.Data);

            public bool IsExistingFile(IAppDataFile<T> appData) => _files.ContainsKey(Key(appData));
        }

        /// <summary>
        /// Records each call with its arguments (sequences read at once); a member returning an
        /// interface returns another recorder, tasks are complete with a default result.
        /// </summary>
        private class Recorder : RealProxy
        {
            private readonly List<Tuple<string, object[]>> _calls;

            private Recorder(Type type, List<Tuple<string, object[]>> calls) : base(type) => _calls = calls;

            public static T Of<T>(List<Tuple<string, object[]>> calls) => (T)new Recorder(typeof(T), calls).GetTransparentProxy();

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                var method = (MethodInfo)call.MethodBase;
                _calls.Add(Tuple.Create(method.Name, call.Args.Select(x => x is IEnumerable many && !(x is string) ? many.Cast<object>().ToList() : x).ToArray()));
                var type = method.ReturnType;
                object result = null;
                if (type == typeof(Task))
                    result = Task.CompletedTask;
                else if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Task<>))
                    result = typeof(Task).GetMethod(nameof(Task.FromResult)).MakeGenericMethod(type.GetGenericArguments()).Invoke(null, new object[] { null });
                else if (type.IsInterface)
                    result = new Recorder(type, _calls).GetTransparentProxy();
                else if (type.IsValueType && type != typeof(void))
                    result = Activator.CreateInstance(type);
                return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
            }
        }

        private class SettingsCache : IUserSettingsCache
        {
            private readonly UserSettings _settings = new UserSettings
            {
                UserUnitSettings = new UserUnitSettings
                {
                    DistanceUnit = new Unit { Id = (int)UnitIds.Feet },
                    FlowUnit = new Unit { Id = (int)UnitIds.Scfm },
                    PowerUnit = new Unit { Id = (int)UnitIds.Kw },
                    PressureUnit = new Unit { Id = (int)UnitIds.PoundsPerSquareInch },
                    TemperatureUnit = new Unit { Id = (int)UnitIds.Fahrenheit },
                    VolumeUnit = new Unit { Id = (int)UnitIds.CubicFeet },
                }
            };

            public Task LoadAsync() => Task.CompletedTask;
            public UserSettings GetUserSettings() => _settings;
            public void SetUserSettings(UserSettings userSettings) { }
            public void SetAdminMode(bool isAdminModeEnabled) { }
            public bool GetAdminMode() => false;
        }
    }
}
