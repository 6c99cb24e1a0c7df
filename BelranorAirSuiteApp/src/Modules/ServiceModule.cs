/*
 * Registers the service layer with the Autofac container so the app can resolve each part by
 * interface. Two scans of the Belranor.AirSuite.Service assembly first pick up classes by name
 * suffix. Explicit RegisterType lines then add the types the suffixes miss and re-register some
 * scanned types with a chosen lifetime. When one instance of a service is resolved, Autofac uses
 * the last registration for it, so the order matters: an explicit line placed below a scan decides
 * the lifetime for that interface. Types given no lifetime get a new instance for each resolve,
 * and SingleInstance types are shared for the life of the container.
 */
using System;
using System.Reflection;
using Autofac;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Repository.Data;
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
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.Compressors;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.SequenceModes;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.Shifts;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.Sites;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.Systems;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.Utilities;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Systems;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Systems.Shifts;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Factories;
using Belranor.AirSuite.Service.Sync;
using Belranor.AirSuite.Service.Units;

namespace Belranor.AirSuite.App.Modules
{
    public class ServiceModule : Autofac.Module
    {
        /// <summary>
        /// Autofac calls this once with the builder the module is registered on, and the container
        /// built from it serves the whole app.
        /// </summary>
        protected override void Load(ContainerBuilder builder)
        {
            // Auto-register in-app services
            builder.RegisterAssemblyTypes(Assembly.Load(new AssemblyName("Belranor.AirSuite.Service"))).Where(t =>
                t.Name.EndsWith("Translator") || t.Name.EndsWith("Service") || t.Name.EndsWith("Factory") ||
                t.Name.EndsWith("Calculator") || t.Name.EndsWith("Worker") || t.Name.EndsWith("Logger")
            ).AsImplementedInterfaces();

            // Classes ending in Helper or Cache become container-wide singletons, exposed through
            // every interface they implement. A later explicit line for the same interface
            // replaces this lifetime, as the line registering SimulatorBasicCompressorHelper below
            // does.
            builder.RegisterAssemblyTypes(Assembly.Load(new AssemblyName("Belranor.AirSuite.Service")))
                .Where(t => t.Name.EndsWith("Helper") || t.Name.EndsWith("Cache")).AsImplementedInterfaces()
                .SingleInstance();

            // CustomerAttachmentService also ends in Service and is scanned above, but this later
            // registration wins for IAttachmentService<Customer>. Its string constructor argument
            // is read from the AppDomain's DataDirectory entry each time the service is resolved,
            // not once here. If that entry is unset, GetData returns null and the resolve throws.
            builder.RegisterType<CustomerAttachmentService>().As<IAttachmentService<Customer>>()
                .WithParameter((pi, ctx) => pi.ParameterType == typeof(IUnitOfWork),
                    (pi, ctx) => ctx.Resolve<IUnitOfWork>())
                .WithParameter((pi, ctx) => pi.ParameterType == typeof(IImageFileService),
                    (pi, ctx) => ctx.Resolve<IImageFileService>())
                .WithParameter((pi, ctx) => pi.ParameterType == typeof(string),
                    (pi, ctx) => AppDomain.CurrentDomain.GetData("DataDirectory").ToString());

            // Validator is not one of the scanned suffixes, so this line is the only registration
            // of AuditValidator. The same holds for the other names below that match none of the
            // suffixes, such as mappers, providers, processors, converters, migrators and the
            // Zipper.
            builder.RegisterType<AuditValidator>().As<IAuditValidator>();

            // These file transfer and zip types are shared single instances, so every consumer
            // works through the same object.
            builder.RegisterType<FileDownloader>().As<IFileDownloader>().SingleInstance();
            builder.RegisterType<FileUploader>().As<IFileUploader>().SingleInstance();
            builder.RegisterType<Zipper>().As<IZipper>().SingleInstance();

            // The scan already registered this Worker for each resolve. This later SingleInstance
            // line wins, so all consumers of IBackgroundSyncWorker share one worker.
            builder.RegisterType<BackgroundSyncWorker>().As<IBackgroundSyncWorker>().SingleInstance();

            builder.RegisterType<AuditMigrator>().As<IAuditMigrator>().SingleInstance();

            builder.RegisterType<AuditShiftMapper>().As<IAuditShiftMapper>();

            builder.RegisterType<DefaultUtilityProvider>().As<IDefaultUtilityProvider>();

            builder.RegisterType<DefaultSiteProvider>().As<IDefaultSiteProvider>();

            builder.RegisterType<ProgramDataPathProvider>().As<IProgramDataPathProvider>();

            builder.RegisterType<DataFileProcessor>().As<IDataFileProcessor>();

            // Service.Models resolves through the enclosing namespaces to
            // Belranor.AirSuite.Service.Models.
            builder.RegisterType<Service.Models.Calculators.CalculatorFactory>().As<Service.Models.Calculators.ICalculatorFactory>();

            builder.RegisterType<Service.Models.Simulators.SimulatorFactory>().As<Service.Models.Simulators.ISimulatorFactory>();

            builder.RegisterType<Service.Models.Reports.ReportSectionFactory>().As<Service.Models.Reports.IReportSectionFactory>();

            builder.RegisterType<AuditOutputFactory>().As<IAuditOutputFactory>();
            builder.RegisterType<OutputCompressorFactory>().As<IOutputCompressorFactory>();
            builder.RegisterType<NonCentrifugalOutputChannelFactory>().As<INonCentrifugalOutputChannelFactory>();
            builder.RegisterType<StandbyOutputChannelFactory>().As<IStandbyOutputChannelFactory>();

            builder.RegisterType<PowerReadingConverterFactory>().As<IPowerReadingConverterFactory>();

            builder.RegisterType<FlowCalculatorFactory>().As<IFlowCalculatorFactory>();

            builder.RegisterType<PowerCalculatorFactory>().As<IPowerCalculatorFactory>();

            builder.RegisterType<FlowCorrectionFactory>().As<IFlowCorrectionFactory>();

            // These calculators match the Calculator suffix and get a new instance for each
            // resolve. These lines keep that lifetime, so adding SingleInstance here would change
            // it for these interfaces.
            builder.RegisterType<MinimumDemandCalculator>().As<IMinimumDemandCalculator>();
            builder.RegisterType<MaximumDemandCalculator>().As<IMaximumDemandCalculator>();
            builder.RegisterType<RunningAverageCalculator>().As<IRunningAverageCalculator>();

            builder.RegisterType<ReportGenerator>().As<IReportGenerator>();

            builder.RegisterType<ProjectConditionsPowerCorrection>().As<IProjectConditionsPowerCorrection>();
            builder.RegisterType<StandardConditionsPowerCorrection>().As<IStandardConditionsPowerCorrection>();
            builder.RegisterType<SimulatorPowerCorrection>().As<ISimulatorPowerCorrection>();

            builder.RegisterType<ScfmFromAcfmConverter>().As<IScfmFromAcfmConverter>().SingleInstance();

            // These calculators are scanned as per-resolve, but these later lines turn them into
            // shared singletons.
            builder.RegisterType<AuditDataDemandCostCalculator>().As<IAuditDataDemandCostCalculator>().SingleInstance();
            builder.RegisterType<ManualShiftDemandCostCalculator>().As<IManualShiftDemandCostCalculator>()
                .SingleInstance();

            builder.RegisterType<CumulativeShiftsCalculator>().As<ICumulativeShiftsCalculator>().SingleInstance();

            builder.RegisterType<SiteConditionsFactory>().As<ISiteConditionsFactory>();

            builder.RegisterType<AmbientPressureCalculator>().As<IAmbientPressureCalculator>();

            builder.RegisterType<FullLoadPowerCalculator>().As<IFullLoadPowerCalculator>();

            // As a single instance, the project container is one object that every consumer sees,
            // so any project state it holds is app-wide.
            builder.RegisterType<ProjectContainer>().As<IProjectContainer>().SingleInstance();

            // UnitCache is also a scanned Cache singleton. This later registration wins for
            // IUnitCache, so the scanned instance is reachable only when all implementations are
            // resolved together.
            builder.RegisterType<UnitCache>().As<IUnitCache>().SingleInstance();

            builder.RegisterType<UserSettingsCache>().As<IUserSettingsCache>().SingleInstance();

            builder.RegisterType<AuditOutputSystemPointCache>().As<IAuditOutputSystemPointCache>().SingleInstance();

            // This lookup service would be per-resolve from the Service scan. The SingleInstance
            // line here takes precedence.
            builder.RegisterType<ExistingSiteLookupService>().As<IExistingSiteLookupService>().SingleInstance();
            builder.RegisterType<BelranorLibraryCache>().As<IBelranorLibraryCache>().SingleInstance();

            // InstancePerDependency is Autofac's default, so each resolve still yields a new
            // ColorProvider.
            builder.RegisterType<ColorProvider>().As<IColorProvider>().InstancePerDependency();


            builder.RegisterType<BasicComparisonOutputFactory>().As<IBasicComparisonOutputFactory>();
            builder.RegisterType<ControlsComparisonOutputFactory>().As<IControlsComparisonOutputFactory>();
            builder.RegisterType<NonCentrifugalComparisonOutputFactory>().As<INonCentrifugalComparisonOutputFactory>();

            // Without SingleInstance this overrides the Helper scan, so each resolve of
            // ISimulatorBasicCompressorHelper creates a new object.
            builder.RegisterType<SimulatorBasicCompressorHelper>().As<ISimulatorBasicCompressorHelper>();

            builder.RegisterType<PercentPowerCalculatorFactory>().As<IPercentPowerCalculatorFactory>();
            builder.RegisterType<TimeLoadedCalculator>().As<ITimeLoadedCalculator>();
            builder.RegisterType<PowerValueCalculator>().As<IPowerValueCalculator>();

            // The Correction suffix is not scanned, so the power correction types in this module
            // exist in the container only through their explicit lines.
            builder.RegisterType<CagiMeasurementsPowerCorrection>().As<IMeasurementCorrection>();

            builder.RegisterType<UniqueLibraryCompressorValidator>().As<IUniqueLibraryCompressorValidator>();
            builder.RegisterType<UniqueLibraryUtilityValidator>().As<IUniqueLibraryUtilityValidator>();

            builder.RegisterType<AuditSystemFactory>().As<IAuditSystemFactory>();
            builder.RegisterType<CoreSystemFactory>().As<ICoreSystemFactory>();
            builder.RegisterType<SimulatorSystemFactory>().As<ISimulatorSystemFactory>();

            builder.RegisterType<SystemComparisonInputFactory>().As<ISystemComparisonInputFactory>();

            // PressureCorrectionFactory is scanned per-resolve, but this later line makes
            // IPressureCorrectionFactory a shared singleton.
            builder.RegisterType<PressureCorrectionFactory>().As<IPressureCorrectionFactory>().SingleInstance();

            // Assembly scanning skips open generic classes, so these file services are added with
            // RegisterGeneric. SingleInstance then yields one shared instance for each closed type
            // argument, such as one for IAppDataFileService<A> and another for
            // IAppDataFileService<B>.
            builder.RegisterGeneric(typeof(AppDataFileService<>)).As(typeof(IAppDataFileService<>)).SingleInstance();
            builder.RegisterGeneric(typeof(AppLineDataFileService<>)).As(typeof(IAppLineDataFileService<>))
                .SingleInstance();

            builder.RegisterType<SystemCompressorInputFactory>().As<ISystemCompressorInputFactory>();
            builder.RegisterType<SequenceModeInputFactory>().As<ISequenceModeInputFactory>();
            builder.RegisterType<SystemUtilityInputFactory>().As<ISystemUtilityInputFactory>();
            builder.RegisterType<SystemSiteInputFactory>().As<ISystemSiteInputFactory>();
            builder.RegisterType<SystemShiftInputFactory>().As<ISystemShiftInputFactory>();

            builder.RegisterType<OutputSystemShiftFactory>().As<IOutputSystemShiftFactory>();

            builder.RegisterType<PowerCorrection>().As<IPowerCorrection>();

            builder.RegisterType<GenericFileProcessor>().As<IGenericFileProcessor>();
            builder.RegisterType<BelranorDataFileProcessor>().As<IBelranorDataFileProcessor>();


            // The Provider suffix is not scanned, and this provider is kept as a single shared
            // instance.
            builder.RegisterType<InputUnitsProvider>().As<IInputUnitsProvider>().SingleInstance();
        }
    }
}
