/*
 * Builds an Autofac container with the service layer's registrations for tests, in which every
 * component is real except what the data layer provides. Build takes the loadable types of the
 * service assembly and registers them by name suffix, then explicitly. It then gives each
 * non-generic repository interface a proxy that throws on any call, and registers one object that
 * serves both the user settings and the unit lists. Finally it lets the caller's callback register
 * its own instances. Autofac makes the last registration of a service its default, so each later
 * step overrides the earlier ones. Saved<T> keeps whatever a repository is asked to save, for
 * tests that register it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Threading.Tasks;
using Autofac;
using Autofac.Builder;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Core.SettingsModels;
using Belranor.AirSuite.Repository.Data;
using Belranor.AirSuite.Repository.Interfaces;
using Belranor.AirSuite.Service.AppDataFiles;
using Belranor.AirSuite.Service.Audits;
using Belranor.AirSuite.Service.Audits.AirEndPowerCalculators;
using Belranor.AirSuite.Service.Audits.AirEndPowerCalculators.Interfaces;
using Belranor.AirSuite.Service.Audits.AuditDataMigrations;
using Belranor.AirSuite.Service.Audits.Channels;
using Belranor.AirSuite.Service.Audits.FlowCorrections;
using Belranor.AirSuite.Service.Audits.FlowCorrections.Interfaces;
using Belranor.AirSuite.Service.Audits.PowerCorrections;
using Belranor.AirSuite.Service.Audits.PowerCorrections.Interfaces;
using Belranor.AirSuite.Service.Audits.Shifts;
using Belranor.AirSuite.Service.Audits.Sites;
using Belranor.AirSuite.Service.Blobs;
using Belranor.AirSuite.Service.DataFiles;
using Belranor.AirSuite.Service.DataFiles.FileProcessors;
using Belranor.AirSuite.Service.Projects;
using Belranor.AirSuite.Service.Reporting;
using Belranor.AirSuite.Service.Services.AuditServices;
using Belranor.AirSuite.Service.Services.Calculators;
using Belranor.AirSuite.Service.Services.Interfaces;
using Belranor.AirSuite.Service.Services.IoServices;
using Belranor.AirSuite.Service.Services.IoServices.Interfaces;
using Belranor.AirSuite.Service.Services.LibraryServices;
using Belranor.AirSuite.Service.Services.SettingsServices;
using Belranor.AirSuite.Service.Services.Units;
using Belranor.AirSuite.Service.Simulators;
using Belranor.AirSuite.Service.Simulators.Compressors;
using Belranor.AirSuite.Service.Simulators.SimulatorPowerCalculators;
using Belranor.AirSuite.Service.Simulators.SimulatorPowerCalculators.Interfaces;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Calculators.CompressorDischargePressureCorrections;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Calculators.CompressorPowerCorrections;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Calculators.DemandCosts;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Factories;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.Compressors;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.SequenceModes;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.Shifts;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.Sites;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.Systems;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.Utilities;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Systems;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Systems.Shifts;
using Belranor.AirSuite.Service.Sync;
using Belranor.AirSuite.Service.Units;
using UnitIds = Belranor.AirSuite.Core.Units.Enums.Units;

namespace Belranor.AirSuite.Tests.Service
{
    /// <summary>
    /// An Autofac container holding the Service assembly as the App's ServiceModule registers it: the
    /// scans by name suffix, then its explicit registrations. Each Repository interface gets
    /// a stand-in that throws when called, and the signed-in user's settings are standard units
    /// (hp). A test registers in-memory stand-ins for what its path saves or reads in standIns;
    /// being registered last, they win.
    /// </summary>
    internal static class ServiceContainer
    {
        /// <summary>
        /// The callback runs after every other registration and just before the container is built,
        /// so whatever it registers becomes the default for that service. The returned container
        /// belongs to the caller.
        /// </summary>
        public static IContainer Build(Action<ContainerBuilder> standIns)
        {
            var builder = new ContainerBuilder();
            // Under Mono the types that use WPF (the file dialogs) do not load, some failing only
            // when first checked against an interface; the scans take the types that do.
            Type[] types;
            // When some types fail to load, GetTypes throws ReflectionTypeLoadException, whose
            // Types array holds the types that loaded and null where one failed.
            try { types = Assembly.Load(new AssemblyName("Belranor.AirSuite.Service")).GetTypes(); }
            catch (ReflectionTypeLoadException e) { types = e.Types; }
            // Nulls from a failed load are dropped, and Loads then removes types that throw on
            // first inspection. Both must go before the scans, which touch every type they are
            // given.
            var service = types.Where(t => t != null && Loads(t)).ToArray();

            #region As ServiceModule.Load
            // Every type whose name ends in one of these suffixes is registered under all its
            // interfaces, with a new instance per resolve.
            builder.RegisterTypes(service).Where(t =>
                t.Name.EndsWith("Translator") || t.Name.EndsWith("Service") || t.Name.EndsWith("Factory") ||
                t.Name.EndsWith("Calculator") || t.Name.EndsWith("Worker") || t.Name.EndsWith("Logger")
            ).AsImplementedInterfaces();
            // Helper and Cache types are shared, one instance for the container's lifetime.
            builder.RegisterTypes(service)
                .Where(t => t.Name.EndsWith("Helper") || t.Name.EndsWith("Cache")).AsImplementedInterfaces()
                .SingleInstance();
            // Constructor parameters are matched by type. The string one is the app domain's
            // DataDirectory, read when the service is resolved, so resolving it needs that value
            // set.
            builder.RegisterType<CustomerAttachmentService>().As<IAttachmentService<Customer>>()
                .WithParameter((pi, ctx) => pi.ParameterType == typeof(IUnitOfWork), (pi, ctx) => ctx.Resolve<IUnitOfWork>())
                .WithParameter((pi, ctx) => pi.ParameterType == typeof(IImageFileService), (pi, ctx) => ctx.Resolve<IImageFileService>())
                .WithParameter((pi, ctx) => pi.ParameterType == typeof(string), (pi, ctx) => AppDomain.CurrentDomain.GetData("DataDirectory").ToString());
            // These explicit registrations follow the scans, so where a type was also scanned, the
            // lifetime given here decides. UnitCache, for instance, is scanned as a Cache and
            // registered again below.
            builder.RegisterType<AuditValidator>().As<IAuditValidator>();
            builder.RegisterType<FileDownloader>().As<IFileDownloader>().SingleInstance();
            builder.RegisterType<FileUploader>().As<IFileUploader>().SingleInstance();
            builder.RegisterType<Zipper>().As<IZipper>().SingleInstance();
            builder.RegisterType<BackgroundSyncWorker>().As<IBackgroundSyncWorker>().SingleInstance();
            builder.RegisterType<AuditMigrator>().As<IAuditMigrator>().SingleInstance();
            builder.RegisterType<AuditShiftMapper>().As<IAuditShiftMapper>();
            builder.RegisterType<DefaultUtilityProvider>().As<IDefaultUtilityProvider>();
            builder.RegisterType<DefaultSiteProvider>().As<IDefaultSiteProvider>();
            builder.RegisterType<ProgramDataPathProvider>().As<IProgramDataPathProvider>();
            builder.RegisterType<DataFileProcessor>().As<IDataFileProcessor>();
            builder.RegisterType<AirSuite.Service.Models.Calculators.CalculatorFactory>().As<AirSuite.Service.Models.Calculators.ICalculatorFactory>();
            builder.RegisterType<AirSuite.Service.Models.Simulators.SimulatorFactory>().As<AirSuite.Service.Models.Simulators.ISimulatorFactory>();
            builder.RegisterType<AirSuite.Service.Models.Reports.ReportSectionFactory>().As<AirSuite.Service.Models.Reports.IReportSectionFactory>();
            builder.RegisterType<AuditOutputFactory>().As<IAuditOutputFactory>();
            builder.RegisterType<OutputCompressorFactory>().As<IOutputCompressorFactory>();
            builder.RegisterType<NonCentrifugalOutputChannelFactory>().As<INonCentrifugalOutputChannelFactory>();
            builder.RegisterType<StandbyOutputChannelFactory>().As<IStandbyOutputChannelFactory>();
            builder.RegisterType<PowerReadingConverterFactory>().As<IPowerReadingConverterFactory>();
            builder.RegisterType<FlowCalculatorFactory>().As<IFlowCalculatorFactory>();
            builder.RegisterType<PowerCalculatorFactory>().As<IPowerCalculatorFactory>();
            builder.RegisterType<FlowCorrectionFactory>().As<IFlowCorrectionFactory>();
            builder.RegisterType<MinimumDemandCalculator>().As<IMinimumDemandCalculator>();
            builder.RegisterType<MaximumDemandCalculator>().As<IMaximumDemandCalculator>();
            builder.RegisterType<RunningAverageCalculator>().As<IRunningAverageCalculator>();
            builder.RegisterType<ReportGenerator>().As<IReportGenerator>();
            builder.RegisterType<ProjectConditionsPowerCorrection>().As<IProjectConditionsPowerCorrection>();
            builder.RegisterType<StandardConditionsPowerCorrection>().As<IStandardConditionsPowerCorrection>();
            builder.RegisterType<SimulatorPowerCorrection>().As<ISimulatorPowerCorrection>();
            builder.RegisterType<ScfmFromAcfmConverter>().As<IScfmFromAcfmConverter>().SingleInstance();
            builder.RegisterType<AuditDataDemandCostCalculator>().As<IAuditDataDemandCostCalculator>().SingleInstance();
            builder.RegisterType<ManualShiftDemandCostCalculator>().As<IManualShiftDemandCostCalculator>().SingleInstance();
            builder.RegisterType<CumulativeShiftsCalculator>().As<ICumulativeShiftsCalculator>().SingleInstance();
            builder.RegisterType<SiteConditionsFactory>().As<ISiteConditionsFactory>();
            builder.RegisterType<AmbientPressureCalculator>().As<IAmbientPressureCalculator>();
            builder.RegisterType<FullLoadPowerCalculator>().As<IFullLoadPowerCalculator>();
            builder.RegisterType<ProjectContainer>().As<IProjectContainer>().SingleInstance();
            builder.RegisterType<UnitCache>().As<IUnitCache>().SingleInstance();
            builder.RegisterType<UserSettingsCache>().As<IUserSettingsCache>().SingleInstance();
            builder.RegisterType<AuditOutputSystemPointCache>().As<IAuditOutputSystemPointCache>().SingleInstance();
            builder.RegisterType<ExistingSiteLookupService>().As<IExistingSiteLookupService>().SingleInstance();
            builder.RegisterType<BelranorLibraryCache>().As<IBelranorLibraryCache>().SingleInstance();
            builder.RegisterType<ColorProvider>().As<IColorProvider>().InstancePerDependency();
            builder.RegisterType<BasicComparisonOutputFactory>().As<IBasicComparisonOutputFactory>();
            builder.RegisterType<ControlsComparisonOutputFactory>().As<IControlsComparisonOutputFactory>();
            builder.RegisterType<NonCentrifugalComparisonOutputFactory>().As<INonCentrifugalComparisonOutputFactory>();
            builder.RegisterType<SimulatorBasicCompressorHelper>().As<ISimulatorBasicCompressorHelper>();
            builder.RegisterType<PercentPowerCalculatorFactory>().As<IPercentPowerCalculatorFactory>();
            builder.RegisterType<TimeLoadedCalculator>().As<ITimeLoadedCalculator>();
            builder.RegisterType<PowerValueCalculator>().As<IPowerValueCalculator>();
            builder.RegisterType<CagiMeasurementsPowerCorrection>().As<IMeasurementCorrection>();
            builder.RegisterType<UniqueLibraryCompressorValidator>().As<IUniqueLibraryCompressorValidator>();
            builder.RegisterType<UniqueLibraryUtilityValidator>().As<IUniqueLibraryUtilityValidator>();
            builder.RegisterType<AuditSystemFactory>().As<IAuditSystemFactory>();
            builder.RegisterType<CoreSystemFactory>().As<ICoreSystemFactory>();
            builder.RegisterType<SimulatorSystemFactory>().As<ISimulatorSystemFactory>();
            builder.RegisterType<SystemComparisonInputFactory>().As<ISystemComparisonInputFactory>();
            builder.RegisterType<PressureCorrectionFactory>().As<IPressureCorrectionFactory>().SingleInstance();
            // For open generics, each closed IAppDataFileService<T> gets its own single instance.
            builder.RegisterGeneric(typeof(AppDataFileService<>)).As(typeof(IAppDataFileService<>)).SingleInstance();
            builder.RegisterGeneric(typeof(AppLineDataFileService<>)).As(typeof(IAppLineDataFileService<>)).SingleInstance();
            builder.RegisterType<SystemCompressorInputFactory>().As<ISystemCompressorInputFactory>();
            builder.RegisterType<SequenceModeInputFactory>().As<ISequenceModeInputFactory>();
            builder.RegisterType<SystemUtilityInputFactory>().As<ISystemUtilityInputFactory>();
            builder.RegisterType<SystemSiteInputFactory>().As<ISystemSiteInputFactory>();
            builder.RegisterType<SystemShiftInputFactory>().As<ISystemShiftInputFactory>();
            builder.RegisterType<OutputSystemShiftFactory>().As<IOutputSystemShiftFactory>();
            builder.RegisterType<PowerCorrection>().As<IPowerCorrection>();
            builder.RegisterType<GenericFileProcessor>().As<IGenericFileProcessor>();
            builder.RegisterType<BelranorDataFileProcessor>().As<IBelranorDataFileProcessor>();
            builder.RegisterType<InputUnitsProvider>().As<IInputUnitsProvider>().SingleInstance();
            #endregion

            // Only non-generic interfaces of the data layer's assembly are proxied here. Generic
            // ones stay unregistered, and a test whose path resolves one must register it in its
            // callback.
            foreach (var type in typeof(IUnitOfWork).Assembly.GetTypes().Where(t => t.IsInterface && !t.ContainsGenericParameters))
            {
                // One proxy is made per interface. Because foreach gives each iteration its own
                // variable, every delegate returns its own interface's proxy.
                var proxy = new NotGiven(type).GetTransparentProxy();
                // ForDelegate with a runtime Type registers an interface known only at run time;
                // every resolve returns the same proxy.
                builder.RegisterComponent(RegistrationBuilder.ForDelegate(type, (c, p) => proxy).As(type).CreateRegistration());
            }
            // One object serves both services and replaces the scanned and explicit cache
            // registrations because it is registered later.
            builder.RegisterInstance(new SignedInUser()).As<IUserSettingsCache>().As<IUnitCache>();

            // Registered last, so these replace anything above for the same service.
            standIns(builder);
            return builder.Build();
        }

        /// <summary>
        /// False for a type Mono cannot lay out; the first check of such a type throws.
        /// </summary>
        private static bool Loads(Type type)
        {
            // Every interface a type lists is assignable from it, so the result is true for any
            // type that loads. The call makes the runtime lay the type out, and a
            // TypeLoadException from that marks the type as unusable; other exceptions are not
            // caught.
            try { return type.GetInterfaces().All(i => i.IsAssignableFrom(type)); }
            catch (TypeLoadException) { return false; }
        }

        /// <summary>
        /// In-memory stand-in of a repository that a run saves into: what is saved or inserted is
        /// kept in Items; reads are not given.
        /// </summary>
        public class Saved<T> : IRepository<T> where T : class
        {
            /// <summary>
            /// Holds the entities in the order they were saved, duplicates included; every writing
            /// method adds here.
            /// </summary>
            public List<T> Items { get; } = new List<T>();
            public Task SaveAsync(T entity) { Items.Add(entity); return Task.CompletedTask; }
            /// <summary>
            /// Insert and save only record the entity; nothing is checked or keyed.
            /// </summary>
            public Task InsertAsync(T entity) => SaveAsync(entity);
            /// <summary>
            /// No key is assigned, so callers always receive Guid.Empty.
            /// </summary>
            public Guid Insert(T entity) { Items.Add(entity); return Guid.Empty; }
            public void InsertRange(IEnumerable<T> entity) => Items.AddRange(entity);
            /// <summary>
            /// Reads and changes throw, so a path that reads back or updates through this
            /// repository fails the test at that call.
            /// </summary>
            public Task<IList<T>> GetAll() => throw new NotSupportedException();
            public Task<T> GetAsync(object id) => throw new NotSupportedException();
            public Task<T> GetAsNoTrackingAsync(Guid id) => throw new NotSupportedException();
            public Task Update(T entity) => throw new NotSupportedException();
            public void Delete(T entity) => throw new NotSupportedException();
            public Task UpdateAsync(T entity) => throw new NotSupportedException();
        }

        /// <summary>
        /// A repository the test's path does not reach; any call fails the test.
        /// </summary>
        private class NotGiven : RealProxy
        {
            /// <summary>
            /// RealProxy takes an interface type here, and the transparent proxy then implements
            /// it.
            /// </summary>
            public NotGiven(Type type) : base(type)
            {
            }

            /// <summary>
            /// Every member call, property accessors included, arrives here as a message and throws
            /// with the member's name; a property getter arrives as get_ followed by the property
            /// name.
            /// </summary>
            public override IMessage Invoke(IMessage msg) =>
                throw new NotSupportedException(((IMethodMessage)msg).MethodName + " is not given in this test");
        }

        /// <summary>
        /// What signing in loads: the user's settings, here standard units, and the unit lists.
        /// </summary>
        private class SignedInUser : IUserSettingsCache, IUnitCache
        {
            /// <summary>
            /// Only the power unit is set, to hp; the other unit settings stay null.
            /// </summary>
            private readonly UserSettings _settings = new UserSettings { UserUnitSettings = new UserUnitSettings { PowerUnit = new Unit { Id = (int)UnitIds.Hp } } };
            public UserSettings GetUserSettings() => _settings;
            public Task LoadAsync() => Task.CompletedTask;
            /// <summary>
            /// The settings are fixed: setting them or the admin mode has no effect, and the admin
            /// mode always reads false.
            /// </summary>
            public void SetUserSettings(UserSettings userSettings) { }
            public void SetAdminMode(bool isAdminModeEnabled) { }
            public bool GetAdminMode() => false;
            /// <summary>
            /// Both interfaces declare LoadAsync() with different return types, so the unit cache's
            /// version is implemented explicitly.
            /// </summary>
            Task<IEnumerable<Unit>> IUnitCache.LoadAsync() => Task.FromResult(Enumerable.Empty<Unit>());
            /// <summary>
            /// The unit lists are empty and no id finds a unit, so code that asks this cache for a
            /// Unit object gets null.
            /// </summary>
            public IEnumerable<Unit> GetDistances() => Enumerable.Empty<Unit>();
            public IEnumerable<Unit> GetFlows() => Enumerable.Empty<Unit>();
            public IEnumerable<Unit> GetPowers() => Enumerable.Empty<Unit>();
            public IEnumerable<Unit> GetTemperatures() => Enumerable.Empty<Unit>();
            public IEnumerable<Unit> GetVolumes() => Enumerable.Empty<Unit>();
            public IEnumerable<Unit> GetPressures() => Enumerable.Empty<Unit>();
            public Unit GetUnitById(int id) => null;
        }
    }
}
