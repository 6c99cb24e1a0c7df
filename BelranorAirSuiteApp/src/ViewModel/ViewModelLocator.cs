/*
 * Sets up dependency injection by filling an Autofac ContainerBuilder, building the container once
 * in the constructor and handing it to CommonServiceLocator through SetLocatorProvider. The
 * constructor runs in a fixed order: the navigation service with its page routes is registered
 * first, then five modules, then the view model types. The properties hold no view models; each
 * read goes back through ServiceLocator.Current, so they work only after the constructor has
 * finished. The provider lambda wraps the same container each time it is called, so all resolves
 * share one container. Constructing a second ViewModelLocator builds another container and
 * replaces the global provider.
 */
using Autofac;
using Autofac.Extras.CommonServiceLocator;
using GalaSoft.MvvmLight.Messaging;
using Microsoft.Practices.ServiceLocation;
using Belranor.AirSuite.App.AirAudits;
using Belranor.AirSuite.App.AirAudits.Controls;
using Belranor.AirSuite.App.AirAudits.Dialogs;
using Belranor.AirSuite.App.Calculators;
using Belranor.AirSuite.App.Calculators.Controls.Main;
using Belranor.AirSuite.App.Calculators.Controls.Types;
using Belranor.AirSuite.App.Controls.Dashboards;
using Belranor.AirSuite.App.Controls.Library.Compressors;
using Belranor.AirSuite.App.Controls.Utilities;
using Belranor.AirSuite.App.Dashboards;
using Belranor.AirSuite.App.Help;
using Belranor.AirSuite.App.Library;
using Belranor.AirSuite.App.Library.Compressors;
using Belranor.AirSuite.App.Library.Controls;
using Belranor.AirSuite.App.Library.Dialogs;
using Belranor.AirSuite.App.Library.Dryers;
using Belranor.AirSuite.App.LogAir;
using Belranor.AirSuite.App.Login;
using Belranor.AirSuite.App.Modules;
using Belranor.AirSuite.App.Navigation;
using Belranor.AirSuite.App.Projects;
using Belranor.AirSuite.App.Projects.Controls;
using Belranor.AirSuite.App.Projects.SharedProjects;
using Belranor.AirSuite.App.Reports;
using Belranor.AirSuite.App.Reports.Dialogs;
using Belranor.AirSuite.App.Settings;
using Belranor.AirSuite.App.Settings.Controls;
using Belranor.AirSuite.App.Simulators;
using Belranor.AirSuite.App.Simulators.Controls.Main;
using Belranor.AirSuite.App.Simulators.Controls.Types;
using Belranor.AirSuite.App.Simulators.SystemComparisons.Compressors;
using Belranor.AirSuite.App.Simulators.SystemComparisons.Eems;
using Belranor.AirSuite.App.Simulators.SystemComparisons.Sites;
using Belranor.AirSuite.App.Simulators.SystemComparisons.Systems;
using Belranor.AirSuite.App.Simulators.SystemComparisons.Utilities;
using Belranor.AirSuite.App.Users;
using Belranor.AirSuite.App.Utilities;
using Belranor.AirSuite.App.ViewAir;
using Belranor.AirSuite.App.ViewModel.Interfaces;
using Belranor.AirSuite.Core.LibraryModels;
using System;

namespace Belranor.AirSuite.App.ViewModel
{
    /// <summary>
    /// Builds the Autofac container once and publishes it as the global service locator. Base view
    /// models resolve their services from it in their constructors.
    /// </summary>
    public class ViewModelLocator
    {
        /// <summary>
        /// Must run before any code calls ServiceLocator.Current. Otherwise no provider is set, and
        /// ValidatedViewModel2 cannot resolve its dialog coordinator.
        /// </summary>
        public ViewModelLocator()
        {
            // Create the global container and add any other modules.
            var builder = new ContainerBuilder();

            // Set up navigation
            SetupNavigation(builder);

            // add modules
            builder.RegisterModule(new ContextModule());
            // Modules are registered in this order. For the same service, Autofac resolves the
            // registration made last.
            builder.RegisterModule(new RepositoryModule());
            // Each module adds its registrations to this same builder, so the view models
            // registered below can take constructor parameters supplied by any of these modules.
            builder.RegisterModule(new ServiceModule());
            builder.RegisterModule(new ClientModule());
            builder.RegisterModule(new AppModule());
            //Register all ViewModel and Windows that we will used with dependency injection
            builder.RegisterType<MainViewModel>();
            // RegisterType without As exposes the type as itself with Autofac's default
            // per-dependency lifetime, so each resolve builds a new object and Autofac fills its
            // constructor parameters from the container.
            builder.RegisterType<MainDashboardViewModel>();
            builder.RegisterType<LoginViewModel>();

            // Build does not check that every constructor parameter can be supplied. A type with
            // an unregistered dependency builds without error and throws
            // DependencyResolutionException only when it is resolved.
            builder.RegisterType<UtilitiesViewModel>();
            builder.RegisterType<AddEditUtilityViewModel>();
            builder.RegisterType<CustomersViewModel>();
            builder.RegisterType<AddEditCustomerViewModel>();
            builder.RegisterType<SitesViewModel>();
            // AsSelf keeps the concrete type resolvable next to the interface. Line 397 registers
            // this type again.
            builder.RegisterType<CustomerListViewModel>().As<IEntityListViewModel<CustomersListItem>>().AsSelf();
            // CustomerProjectsListViewModel is registered again further down. Both are transient
            // self registrations, so a resolve returns a new instance whichever one Autofac uses.
            builder.RegisterType<CustomerProjectsListViewModel>();
            
            builder.RegisterType<UtilityListViewModel>();
            
            

            builder.RegisterType<ProjectsViewModel>();
            // Only the interface is exposed here. The concrete type becomes resolvable through the
            // plain registration further down.
            builder.RegisterType<SiteListViewModel>().As<IEntityListViewModel<Site>>();
            builder.RegisterType<CompressorsViewModel>();
            builder.RegisterType<CompressorListViewModel>();
            builder.RegisterType<AddEditCompressorViewModel>();
            // These registrations map each type only to itself, so resolving
            // CompressorPowerViewModel never yields the Centrifuge variant, and the reverse holds
            // too.
            builder.RegisterType<CompressorCoreViewModel>();
            builder.RegisterType<CompressorPowerViewModel>();
            builder.RegisterType<CompressorCentrifugePowerViewModel>();
            builder.RegisterType<CompressorSpecsViewModel>();
            builder.RegisterType<CompressorCentrifugeSpecsViewModel>();
            builder.RegisterType<CompressorSettingsViewModel>();
            builder.RegisterType<CompressorCentrifugeSettingsViewModel>();
            builder.RegisterType<CompressorControlTypeViewModel>();
            builder.RegisterType<CompressorMeasurementViewModel>();
            builder.RegisterType<CompressorCentrifugeMeasurementViewModel>();
            builder.RegisterType<AddEditSiteViewModel>();
            builder.RegisterType<AddEditAirAuditViewModel>();
            builder.RegisterType<SimulatorsViewModel>();
            builder.RegisterType<ControlsComparisonViewModel>();
            builder.RegisterType<CompressorControlViewModel>();
            builder.RegisterType<BasicComparisonViewModel>();
            builder.RegisterType<SystemComparisonViewModel>();
            builder.RegisterType<SimulatorSystemViewModel>();
            builder.RegisterType<CalculatorsViewModel>();
            builder.RegisterType<EditAuditCompressorViewModel>();
            
            
            builder.RegisterType<SelectedProjectViewModel>();
            
            builder.RegisterType<ReportsViewModel>();
            
            builder.RegisterType<AddCalculatorViewModel>();
            
            builder.RegisterType<AddSimulatorViewModel>();
            builder.RegisterType<ChartLineViewModel>();
            builder.RegisterType<StandardToActualViewModel>();
            builder.RegisterType<LogAirViewModel>();
            builder.RegisterType<ViewAirViewModel>();
            builder.RegisterType<HelpViewModel>();
            builder.RegisterType<SettingsViewModel>();
            builder.RegisterType<UnitsViewModel>();
            builder.RegisterType<UserProfileViewModel>();
            builder.RegisterType<EmailViewModel>();
            builder.RegisterType<ActiveCalculatorViewModel>();
            builder.RegisterType<CalculatorSiteViewModel>();
            // The only shared instance. Every resolve returns the same object, so its state is
            // kept across screens.
            builder.RegisterType<SelectCompressorViewModel>().SingleInstance();
            // Unlike the shared SelectCompressorViewModel above, this and the following
            // registrations are transient. Injecting one into two view models gives each its own
            // copy.
            builder.RegisterType<ProjectCustomerViewModel>();
            builder.RegisterType<AuditDataFileViewModel>();
            // Registered twice. Autofac keeps both registrations, and the later one wins when the
            // type is resolved.
            builder.RegisterType<UtilityListViewModel>();
            // CustomerListViewModel is already exposed above as itself and as
            // IEntityListViewModel<CustomersListItem>. This later registration is used when the
            // concrete type is requested, while the interface still maps to the earlier one.
            builder.RegisterType<CustomerListViewModel>();
            builder.RegisterType<CustomerProjectsListViewModel>();
            // This type already has an earlier registration. Both are transient and self-only, so
            // resolving it returns a new instance either way.
            builder.RegisterType<CompressorCentrifugePowerViewModel>();
            builder.RegisterType<EditCustomerViewModel>();
            // Requests for IEntityListViewModel<Site> still go to the earlier registration. Either
            // path creates a new SiteListViewModel on each resolve.
            builder.RegisterType<SiteListViewModel>();
            builder.RegisterType<DryersViewModel>();
            builder.RegisterType<AddSiteViewModel>();
            builder.RegisterType<SiteLocationViewModel>();
            builder.RegisterType<NewUserViewModel>();
            builder.RegisterType<ViewSiteViewModel>();
            builder.RegisterType<ViewUtilityViewModel>();
            builder.RegisterType<ViewCompressorViewModel>();
            builder.RegisterType<CompressorLoadedPercentViewModel>();
            builder.RegisterType<CompressorCurveTypeViewModel>();
            builder.RegisterType<CompressorViewCagiViewModel>();
            builder.RegisterType<SimulatorCagiCompressorViewModel>();
            builder.RegisterType<SystemCompressorViewModel>();
            builder.RegisterType<EditAuthorViewModel>();
            builder.RegisterType<EditSystemCompressorViewModel>();
            builder.RegisterType<SystemSiteViewModel>();
            builder.RegisterType<SystemUtilityViewModel>();
            builder.RegisterType<CompressorCostViewModel>();
            builder.RegisterType<EemListViewModel>();
            builder.RegisterType<EditLockedSystemCompressorViewModel>();
            builder.RegisterType<ProjectNameViewModel>();
            builder.RegisterType<SelectedCustomerViewModel>();
            builder.RegisterType<ShareProjectViewModel>();
            builder.RegisterType<SharedProjectsViewModel>();
            builder.RegisterType<MySharedProjectsViewModel>();
            // This is a distinct type from AddEditCompressorViewModel. The AdminAddEditCompressor
            // property resolves this one, never the non-admin version.
            builder.RegisterType<AdminAddEditCompressorViewModel>();
            builder.RegisterType<AuditDataFileValidationViewModel>();
            // Registrations have to be made before Build is called. A type added to the builder
            // after Build would not be in the container.
            builder.RegisterType<AuditChannelSelectionViewModel>();

            // build container
            var container = builder.Build();
            // create AutofacServiceLocator to expose container as IServiceLocator to access the container
            // via IServiceLocator interface
            ServiceLocator.SetLocatorProvider(() => new AutofacServiceLocator(container));
        }

        /// <summary>
        /// Each getter resolves from the container on every access. Types without SingleInstance
        /// give a new instance each time a binding reads the property.
        /// </summary>
        public MainViewModel Main => ServiceLocator.Current.GetInstance<MainViewModel>();

        /// <summary>
        /// Two bindings to Compressors get two different CompressorsViewModel objects, so state
        /// changed through one is not seen by the other.
        /// </summary>
        public CompressorsViewModel Compressors => ServiceLocator.Current.GetInstance<CompressorsViewModel>();

        public AddEditCompressorViewModel AddEditCompressor => ServiceLocator.Current.GetInstance<AddEditCompressorViewModel>();

        public AdminAddEditCompressorViewModel AdminAddEditCompressor => ServiceLocator.Current.GetInstance<AdminAddEditCompressorViewModel>();

        /// <summary>
        /// Every type exposed by a property here has a registration in the constructor, so no read
        /// fails because of a missing registration. A missing constructor dependency would still
        /// throw when the property is read.
        /// </summary>
        public CustomersViewModel Customers => ServiceLocator.Current.GetInstance<CustomersViewModel>();
        public AddEditCustomerViewModel AddEditCustomer => ServiceLocator.Current.GetInstance<AddEditCustomerViewModel>();
        public DryersViewModel Dryers => ServiceLocator.Current.GetInstance<DryersViewModel>();
        /// <summary>
        /// MainDashboard is transient like Main, so a page that reads this property again starts
        /// from a fresh object.
        /// </summary>
        public MainDashboardViewModel MainDashboard => ServiceLocator.Current.GetInstance<MainDashboardViewModel>();

        public LoginViewModel Login => ServiceLocator.Current.GetInstance<LoginViewModel>();
        public NewUserViewModel NewUser => ServiceLocator.Current.GetInstance<NewUserViewModel>();

        public UtilitiesViewModel Utilities => ServiceLocator.Current.GetInstance<UtilitiesViewModel>();
        public AddEditUtilityViewModel AddEditUtility => ServiceLocator.Current.GetInstance<AddEditUtilityViewModel>();

        public ProjectsViewModel Projects => ServiceLocator.Current.GetInstance<ProjectsViewModel>();
        public ShareProjectViewModel ShareProject => ServiceLocator.Current.GetInstance<ShareProjectViewModel>();

        public SitesViewModel Sites => ServiceLocator.Current.GetInstance<SitesViewModel>();
        public AddEditSiteViewModel AddEditSite => ServiceLocator.Current.GetInstance<AddEditSiteViewModel>();

        public AddEditAirAuditViewModel AddEditAirAudit => ServiceLocator.Current.GetInstance<AddEditAirAuditViewModel>();

        public SimulatorsViewModel Simulators => ServiceLocator.Current.GetInstance<SimulatorsViewModel>();
        public CalculatorsViewModel Calculators => ServiceLocator.Current.GetInstance<CalculatorsViewModel>();

        public EditAuditCompressorViewModel EditAuditCompressor => ServiceLocator.Current.GetInstance<EditAuditCompressorViewModel>();

        public ReportsViewModel Reports => ServiceLocator.Current.GetInstance<ReportsViewModel>();
        public LogAirViewModel LogAir => ServiceLocator.Current.GetInstance<LogAirViewModel>();
        public ViewAirViewModel ViewAir => ServiceLocator.Current.GetInstance<ViewAirViewModel>();
        public HelpViewModel Help => ServiceLocator.Current.GetInstance<HelpViewModel>();
        /// <summary>
        /// SettingsViewModel is separate from UnitsViewModel and UserProfileViewModel. Those two
        /// are registered, but no property here exposes them.
        /// </summary>
        public SettingsViewModel Settings => ServiceLocator.Current.GetInstance<SettingsViewModel>();

        public SystemComparisonViewModel SystemComparison => ServiceLocator.Current.GetInstance<SystemComparisonViewModel>();
        public ViewSiteViewModel ViewSite => ServiceLocator.Current.GetInstance<ViewSiteViewModel>();
        public ViewUtilityViewModel ViewUtility => ServiceLocator.Current.GetInstance<ViewUtilityViewModel>();
        public ViewCompressorViewModel ViewCompressor => ServiceLocator.Current.GetInstance<ViewCompressorViewModel>();

        /// <summary>
        /// Like the others, this view model is resolved through the global locator rather than from
        /// a field. It therefore comes from whichever container the most recently constructed
        /// ViewModelLocator installed.
        /// </summary>
        public AuditDataFileValidationViewModel AuditDataFileValidation => ServiceLocator.Current.GetInstance<AuditDataFileValidationViewModel>();

        /// <summary>
        /// Called as the static cleanup hook. It currently releases nothing.
        /// </summary>
        public static void Cleanup()
        {
        }

        /// <summary>
        /// Routes are page keys mapped to XAML URIs, relative to the navigation frame's current
        /// location.
        /// </summary>
        private static void SetupNavigation(ContainerBuilder builder)
        {
            // A single instance is registered, so every consumer shares the same route table.
            var navigationService = new FrameNavigationService();

            // Each Configure call stores one key-to-page pair on the shared service. The key
            // string is what callers pass to navigate, and the Uri names the XAML page for that
            // key.
            navigationService.Configure("Compressors", new Uri("../Library/Compressors/CompressorsPage.xaml", UriKind.Relative));
            // The Utilities and Sites pages sit directly in the Library folder, while Compressors
            // and Dryers have their own subfolders. Moving a page means updating its path here.
            navigationService.Configure("Utilities", new Uri("../Library/UtilitiesPage.xaml", UriKind.Relative));
            navigationService.Configure("Sites", new Uri("../Library/SitesPage.xaml", UriKind.Relative));
            navigationService.Configure("Dryers", new Uri("../Library/Dryers/DryersPage.xaml", UriKind.Relative));

            // The Projects key points into the AirAudits folder, not the Projects folder.
            navigationService.Configure("Projects", new Uri("../AirAudits/ProjectsPage.xaml", UriKind.Relative));
            // ShareProject uses the Projects folder, unlike the Projects key above, which uses
            // AirAudits.
            navigationService.Configure("ShareProject", new Uri("../Projects/SharedProjects/ShareProjectPage.xaml", UriKind.Relative));

            // A key must be configured here before navigation can target it.
            navigationService.Configure("OldVersion", new Uri("../Login/OldVersionPage.xaml", UriKind.Relative));
            // AirAudit and Projects both point into the AirAudits folder but to different pages:
            // AddEditAirAuditPage.xaml here and ProjectsPage.xaml above.
            navigationService.Configure("AirAudit", new Uri("../AirAudits/AddEditAirAuditPage.xaml", UriKind.Relative));
            // Constructing a relative Uri does not check that the page exists. A wrong path shows
            // up only when navigation to its key is attempted.
            navigationService.Configure("AuditDataFileValidation", new Uri("../AirAudits/AuditDataFileValidationPage.xaml", UriKind.Relative));

            // register navigation service
            builder.RegisterInstance(navigationService).As<IFrameNavigationService>();
        }
    }
}
