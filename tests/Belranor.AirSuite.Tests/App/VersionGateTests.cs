using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using Belranor.AirSuite.App.Dashboards;
using Belranor.AirSuite.App.Navigation;
using Belranor.AirSuite.Client;
using Belranor.AirSuite.Core.DashboardModels;
using Belranor.AirSuite.Service.Users;
using Xunit;

namespace Belranor.AirSuite.Tests.App
{
    /// <summary>
    /// The dashboard's version gate against the versions the web API lists (newest first), for
    /// the version the App sets from its assembly. Only an older version that the list no longer
    /// holds is sent to the old-version page, which then stops the dashboard's start.
    /// </summary>
    public class VersionGateTests
    {
        [Theory]
        [InlineData("2.5.0.0", true)]  // newer than the newest listed
        [InlineData("2.4.0.0", true)]  // the newest listed
        [InlineData("2.3.0.0", true)]  // older, still listed
        [InlineData("2.2.0.0", false)] // older, no longer listed
        public async Task CheckVersion_BlocksOnlyAnUnlistedOlderVersion(string localVersion, bool accepted)
        {
            var versions = new List<AirSuiteVersion>
            {
                new AirSuiteVersion { VersionNumber = "2.4.0.0", EndDate = new DateTime(9999, 12, 31) },
                new AirSuiteVersion { VersionNumber = "2.3.0.0", EndDate = new DateTime(2030, 1, 1) }
            };
            var navigation = new Navigation();
            var dashboard = (MainDashboardViewModel)FormatterServices.GetUninitializedObject(typeof(MainDashboardViewModel));
            Set(dashboard, "_client", Client.Listing(versions));
            Set(dashboard, "_navigationService", navigation);
            UserActivityService.AirSuiteVersion = localVersion;

            var result = await (Task<bool>)typeof(MainDashboardViewModel)
                .GetMethod("CheckVersionAsync", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dashboard, null);

            Assert.Equal(accepted, result);
            Assert.Equal(accepted ? null : "OldVersion", navigation.CurrentPageKey);
        }

        private static void Set(object target, string field, object value) =>
            target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(target, value);

        private class Navigation : IFrameNavigationService
        {
            public string CurrentPageKey { get; private set; }
            public object Parameter => null;
            public void GoBack() => throw new NotSupportedException();
            public void NavigateTo(string pageKey) => CurrentPageKey = pageKey;
            public void NavigateTo(string pageKey, object parameter) => CurrentPageKey = pageKey;
        }

        /// <summary>
        /// The web API as far as the gate reads it: GET airsuiteversions.
        /// </summary>
        private class Client : RealProxy
        {
            private readonly IList<AirSuiteVersion> _versions;

            private Client(IList<AirSuiteVersion> versions) : base(typeof(IAirSuiteClient)) => _versions = versions;

            public static IAirSuiteClient Listing(IList<AirSuiteVersion> versions) => (IAirSuiteClient)new Client(versions).GetTransparentProxy();

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                if (call.MethodName != nameof(IAirSuiteClient.GetAirSuiteVersion))
                    throw new NotSupportedException(call.MethodName);
                return new ReturnMessage(Task.FromResult(_versions), null, 0, call.LogicalCallContext, call);
            }
        }
    }
}
