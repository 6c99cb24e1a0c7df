/*
 * Builds the real service container with ServiceContainer.Build and registers Store proxies for
 * the unit of work, the compressor and utility repositories, the authentication helper and the
 * sync client. Every proxy shares the test's _saved list. Services resolved from the container
 * save into that list, and later list reads return what it holds, so a validator or form that
 * reads after a save sees the saved item as existing. xUnit makes a new instance for each test, so
 * each test starts with an empty list and its own container. Some tests drive view models alone,
 * and the last runs CustomerService on Effort's in-memory database instead of the proxies.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Threading.Tasks;
using Autofac;
using Belranor.AirSuite.App.Library.Compressors;
using Belranor.AirSuite.App.Library.Controls;
using Belranor.AirSuite.Client;
using Belranor.AirSuite.Core.AuthModels;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Core.SettingsModels;
using Belranor.AirSuite.Repository.Data;
using Belranor.AirSuite.Repository.Interfaces;
using Belranor.AirSuite.Service.Compressors;
using Belranor.AirSuite.Service.Services.Interfaces;
using Belranor.AirSuite.Service.Services.LibraryServices;
using Belranor.AirSuite.Tests.Service;
using Effort.Provider;
using Xunit;

namespace Belranor.AirSuite.Tests.App
{
    /// <summary>
    /// The services the library pages save through, as ServiceModule wires them, over an
    /// in-memory store standing in for the stored-procedure repositories; and one refused input per
    /// form, from its view model or the library's uniqueness validators.
    /// </summary>
    public class LibraryPagesTests
    {
        /// <summary>
        /// Static, so every Store, including the proxies made for nested interfaces, hands out the
        /// same profile; the tests compare saved UserProfileIds with its Id.
        /// </summary>
        private static readonly UserProfile User = new UserProfile { Id = Guid.NewGuid() };
        /// <summary>
        /// Shared by each proxy registered below and by every proxy those proxies create.
        /// </summary>
        private readonly List<object> _saved = new List<object>();
        private readonly IContainer _container;

        public LibraryPagesTests()
        {
            // The callback registers each of these interfaces as a Store proxy over the same
            // _saved list.
            _container = ServiceContainer.Build(b =>
            {
                b.RegisterInstance(Store.Of<IUnitOfWork>(_saved));
                b.RegisterInstance(Store.Of<ICompressorRepository>(_saved));
                b.RegisterInstance(Store.Of<IUtilityRepository>(_saved));
                b.RegisterInstance(Store.Of<IAuthenticationHelper>(_saved));
                b.RegisterInstance(Store.Of<IAirSuiteSyncClient>(_saved));
            });
        }

        [Fact]
        public async Task Customer_IsSavedWithItsContactsAndLinkedCustomersForTheUser()
        {
            var customer = new Customer { Name = "Acme" };
            customer.Contacts.Add(new Contact { Name = "Ann", PhoneNumber = "555" });
            customer.LinkedCustomers.Add(new Customer { Id = Guid.NewGuid() });

            // Store gives Guid.Empty for a Task<Guid> result, so a non-empty id here has to come
            // from the service itself.
            var id = await _container.Resolve<ICustomerService>().Save(customer);

            // Exactly one object is kept: the customer carries its contacts and linked customers
            // inside it rather than having them saved one by one.
            var saved = Assert.IsType<Customer>(Assert.Single(_saved));
            Assert.NotEqual(Guid.Empty, id);
            Assert.Equal((id, User.Id, 1, 1), (saved.Id, saved.UserProfileId, saved.Contacts.Count, saved.LinkedCustomers.Count));
        }

        [Fact]
        public void CustomerContact_WithoutAPhoneNumber_IsRefused()
        {
            var contact = new CustomerContactItemViewModel(new Contact { Name = "Ann" });

            // The indexer gives the validation message for a property, and a non-empty message
            // means the input is refused.
            Assert.NotEmpty(contact[nameof(contact.PhoneNumber)]);
        }

        [Fact]
        public async Task Site_OnceSaved_MakesTheSameCityAndLocationADuplicate()
        {
            var sites = _container.Resolve<ISiteService>();
            // The owner comes from the UserProfile that the proxies return, which is always User.
            await sites.Save(new Site { Id = Guid.NewGuid(), City = "Denver", Location = new Location { Name = "Colorado" } });
            Assert.Equal(User.Id, Assert.IsType<Site>(Assert.Single(_saved)).UserProfileId);

            // The form reads through the same site service, so the site just saved is what it
            // compares against.
            var form = new SiteLocationViewModel(null, sites);
            await form.GetLocationsAsync(null);
            // The lower-case city still counts as a duplicate of "Denver", so the check ignores
            // case.
            form.City = "denver";
            form.SelectedLocation = "Colorado";

            Assert.True(form.IsDuplicateSite);
            Assert.NotEmpty(form[nameof(form.IsDuplicateSite)]);
        }

        [Fact]
        public async Task Utility_OnceSaved_RefusesAnotherWithItsNameCityAndRates()
        {
            var utility = new Utility { Name = "Xcel", City = "Denver", BaseRate = 0.1m, DemandRate = 12m, Locations = new List<Location>() };

            await _container.Resolve<IUtilityService>().Save(utility);

            // Assert.Same shows the service passes the utility object itself to the store and sets
            // its Id in place.
            Assert.Same(utility, Assert.Single(_saved));
            Assert.NotEqual(Guid.Empty, utility.Id);
            var validator = _container.Resolve<IUniqueLibraryUtilityValidator>();
            // A new id with the same four values is existing; changing only DemandRate from 12 to
            // 13 is not, so all four values together form the key.
            Assert.True(validator.GetIsExistingUtilityKey(Guid.NewGuid(), "Xcel", "Denver", 0.1m, 12m));
            Assert.False(validator.GetIsExistingUtilityKey(Guid.NewGuid(), "Xcel", "Denver", 0.1m, 13m));
        }

        [Fact]
        public async Task Compressor_OnceSaved_RefusesAnotherWithItsModelManufacturerTypeAndControl()
        {
            var compressor = new Compressor
            {
                ModelNumber = "R-110", Manufacturer = "Acme", Type = "Rotary Screw", ControlType = "Load/Unload",
                CompressorSpecs = new CompressorSpecs(), Measurements = new List<CompressorMeasurement> { new CompressorMeasurement() }
            };

            var id = await _container.Resolve<ICompressorService>().Save(compressor);

            // The one returned id is checked three ways: it is the compressor's Id, it is stamped
            // on each measurement's CompressorId, and the owner is User.
            Assert.Equal((id, id, User.Id), (Assert.IsType<Compressor>(Assert.Single(_saved)).Id, compressor.Measurements.Single().CompressorId, compressor.UserProfileId));
            var validator = _container.Resolve<IUniqueLibraryCompressorValidator>();
            // Initialize is called before the key check, so the validator has read the compressor
            // saved above.
            validator.Initialize();
            Assert.True(validator.GetIsExistingCompressorKey(Guid.NewGuid(), "R-110", "Acme", "Rotary Screw", "Load/Unload"));
            // The saved compressor's own id with its own key is not a duplicate, so editing a
            // stored compressor can keep its key.
            Assert.False(validator.GetIsExistingCompressorKey(id, "R-110", "Acme", "Rotary Screw", "Load/Unload"));
        }

        /// <summary>
        /// A dryer given a custom curve works out its rated unload power again, as the compressor form wires it,
        /// once its Minimum Flow point is edited, and not while the command seeds the points: the line through
        /// Full Load (12, 500) and Minimum Flow (6, 100) gives 12 - 6 / 400 * 500 at zero flow.
        /// </summary>
        [Fact]
        public void DryerCustomCurve_MinimumFlowEdit_RecomputesRatedUnloadPower()
        {
            var dryer = new Compressor
            {
                Type = "Dryer", Measurements = new List<CompressorMeasurement>(),
                CompressorSpecs = new CompressorSpecs { RatedPackage = 10, RatedFullLoadCapacity = 500, RatedFullLoadPressure = 100, RatedUnloadPower = 2 }
            };
            var curve = new CompressorMeasurementViewModel(_container.Resolve<ICompressorService>());
            var power = new CompressorPowerViewModel(_container.Resolve<IPowerUnitService>());
            var unloadPowers = new List<decimal>();
            // The dryer's specs are loaded before the handlers are attached and the full load
            // point is set.
            curve.PopulateCompressorInfo(dryer);
            // The power view model's handler is attached before the recording lambda, so each
            // recorded value is read after that handler has run.
            curve.DryerSlopeChanged += power.MeasurementViewModelOnDryerSlopeChanged;
            curve.DryerSlopeChanged += (s, e) => unloadPowers.Add(power.RatedUnloadPower);
            // Full load is flow 500 at power 12, the first of the two points the line runs
            // through.
            curve.SetFullLoadFlow(500);
            curve.SetFullLoadPower(12);

            // Seeding the custom curve points must not raise DryerSlopeChanged; the next line
            // checks that.
            curve.AddCustomCurveCommand.Execute(null);
            Assert.Empty(unloadPowers);
            var minimumFlow = curve.Measurements.Single(x => x.Name == "Minimum Flow");
            // Power is set before flow, and LastOrDefault takes the value recorded after the flow
            // edit, or 0 if the event never fired.
            minimumFlow.PowerMeasurement = 6;
            minimumFlow.FlowMeasurement = 100;

            Assert.Equal(4.5m, unloadPowers.LastOrDefault());
        }

        /// <summary>
        /// A compressor shown after another with a larger rated package keeps its own unload power, and its
        /// percent is worked out against its own package: 20 of 80 is 25.
        /// </summary>
        [Fact]
        public void CompressorPower_LoadedAfterAnother_KeepsItsUnloadPower()
        {
            var power = new CompressorPowerViewModel(_container.Resolve<IPowerUnitService>());
            // The first compressor has a larger rated package and a different unload power and
            // percent, so any value left over from it would show in the assertion.
            power.PopulateCompressorInfo(new Compressor { CompressorSpecs = new CompressorSpecs { IsKnownRatedPackage = true, RatedPackage = 100, RatedUnloadPower = 30, RatedUnloadPercent = 30 } });

            power.PopulateCompressorInfo(new Compressor { CompressorSpecs = new CompressorSpecs { IsKnownRatedPackage = true, RatedPackage = 80, RatedUnloadPower = 20, RatedUnloadPercent = 25 } });

            // Both values must come from the second compressor: 20 and its percent 25, worked out
            // against a package of 80.
            Assert.Equal((20m, 25m), (power.RatedUnloadPower, power.RatedUnloadPercent));
        }

        /// <summary>
        /// The customer service over the unit of work, on Effort's in-memory database: a batch insert whose
        /// save fails, here for a customer without an address, tells its caller.
        /// </summary>
        [Fact]
        public void Customers_ABatchInsertWhoseSaveFails_Throws()
        {
            // A new InstanceId gives this test its own empty in-memory database.
            var connection = new EffortConnection { ConnectionString = "InstanceId=" + Guid.NewGuid() };
            using (var unitOfWork = new UnitOfWork(new BelranorDataContext(connection)))
            {
                // Built with only the unit of work; the other two arguments are null.
                var service = new CustomerService(unitOfWork, null, null);

                // The customer has a name and a date but no address, and the failed save has to
                // reach the caller as an exception from InsertRange.
                Assert.ThrowsAny<Exception>(() => service.InsertRange(new[] { new Customer { Name = "No address", DateModified = DateTime.Now } }));
            }
        }

        /// <summary>
        /// In-memory stand-in of the unit of work, its repositories and the signed-in user: what is
        /// saved, synced or inserted is kept; a list read gives what was kept of its item type; the
        /// cached user profile is User; other reads give nothing.
        /// </summary>
        private class Store : RealProxy
        {
            private readonly List<object> _saved;

            /// <summary>
            /// base(type) makes the proxy take the given interface, so any call on it arrives at
            /// Invoke.
            /// </summary>
            private Store(Type type, List<object> saved) : base(type) => _saved = saved;

            /// <summary>
            /// Each call makes a new proxy of T, all of them sharing the list passed in.
            /// </summary>
            public static T Of<T>(List<object> saved) => (T)new Store(typeof(T), saved).GetTransparentProxy();

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                // The reply is chosen only from the called method's declared return type.
                var type = ((MethodInfo)call.MethodBase).ReturnType;
                // Matching is by method name alone, so any method with one of these names, on any
                // proxied interface, keeps its first argument.
                if (call.MethodName is "SaveAsync" or "SyncAsync" or "Insert" or "InsertAsync")
                    _saved.Add(call.Args[0]);

                // A UserProfile result is User. An interface result is a new Store over the same
                // list, so repositories reached through the unit of work also record. A Task is
                // already completed, a Task<T> goes through FromResult, other value types get
                // their default, and void and reference types get null.
                var result = type == typeof(UserProfile) ? User
                    : type.IsInterface ? new Store(type, _saved).GetTransparentProxy()
                    : type == typeof(Task) ? Task.CompletedTask
                    : type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Task<>) ? FromResult(type.GetGenericArguments()[0])
                    : type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null;
                // No out arguments are returned; only the result goes back to the caller.
                return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
            }

            private object FromResult(Type type)
            {
                object value = type.IsValueType ? Activator.CreateInstance(type) : null;
                // A generic enumerable result, such as List<Site> or IEnumerable<Site>, becomes a
                // new List of its first type argument; any other type keeps the default value.
                if (type.IsGenericType && typeof(IEnumerable).IsAssignableFrom(type))
                {
                    var item = type.GetGenericArguments()[0];
                    var list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(item));
                    // IsInstanceOfType also matches kept objects whose type derives from the item
                    // type.
                    _saved.Where(item.IsInstanceOfType).ToList().ForEach(x => list.Add(x));
                    value = list;
                }
                // Task.FromResult is made generic on the declared result type, so the task's type
                // matches the method's return type exactly.
                return typeof(Task).GetMethod(nameof(Task.FromResult)).MakeGenericMethod(type).Invoke(null, new[] { value });
            }
        }
    }
}
