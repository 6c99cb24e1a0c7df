/*
 * Records user activity in the database and sends usage telemetry to Application Insights.
 * AddEventAsync builds a UserActivity from the current user's id, the activity type, an entity id
 * and the connection state. It then emits a telemetry event and stores the record. Every telemetry
 * call uses one lazily created static client and attaches the same properties: message, cached
 * email, connectivity and the static AirSuiteVersion.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using Microsoft.ApplicationInsights;
using Belranor.AirSuite.Core.AuthModels;
using Belranor.AirSuite.Core.AuthModels.UserActivities;
using Belranor.AirSuite.Repository.AuthRepositories;
using Belranor.AirSuite.Repository.Data;
using Belranor.AirSuite.Service.Services.Interfaces;

namespace Belranor.AirSuite.Service.Users
{
    public class UserActivityService : IUserActivityService
    {
        private readonly IAuthenticationHelper _authenticationHelper;
        private readonly IUserActivityRepository _repository;

        public UserActivityService(IAuthenticationHelper authenticationHelper, IUserActivityRepository repository)
        {
            _authenticationHelper = authenticationHelper;
            _repository = repository;
        }

        public async Task AddEventAsync(IUserActivity activity, Guid entityId)
        {
            var isOnline = GetConnectivity();

            // Uses the cached profile's id, and loads the profile only when nothing is cached.
            var userActivity = new UserActivity(_authenticationHelper.GetCachedUserProfile()?.Id ?? (await _authenticationHelper.LoadUserProfileAsync()).Id, activity.UserActivityTypeId, entityId, isOnline);

            // Passing "Metric" as the caller argument makes that the event name instead of this
            // method's name.
            Event(activity.TelemetryDescription, "Metric");

            // Each call opens its own unit of work and data context, disposed once the add
            // finishes.
            using (var uow = new UnitOfWork(new BelranorDataContext()))
                await uow.UserActivities.AddAsync(userActivity);
        }

        public async Task AddEventAsync(IUserActivity activity)
        {
            await AddEventAsync(activity, Guid.Empty);
        }

        private static TelemetryClient _telemetry;

        public static string AirSuiteVersion;

        /// <summary>
        /// Created on first use with the key from app settings, then reused by all instances.
        /// </summary>
        private static TelemetryClient Telemetry => _telemetry ?? (_telemetry = new TelemetryClient
        {
            InstrumentationKey = ConfigurationManager.AppSettings["ApplicationInsightsInstrumentationKey"]
        });

        [DllImport("wininet.dll")]
        private static extern bool InternetGetConnectedState(out int description, int reservedValue);

        private IDictionary<string, string> GetProperties(string message)
        {
            return new Dictionary<string, string>
            {
                { "message", message },
                {"Email", GetEmail()},
                { "Connection", GetConnectivity().ToString()},
                {"AirSuiteVersion", AirSuiteVersion },
            };
        }

        /// <summary>
        /// CallerMemberName makes the calling method's name the trace or event name unless one is
        /// given.
        /// </summary>
        public void Trace(string message = "", [CallerMemberName] string caller = "")
        {
            Telemetry.TrackTrace(caller, GetProperties(message));
        }  

        public void Event(string message = "", [CallerMemberName] string caller = "")
        {
            Telemetry.TrackEvent(caller, GetProperties(message));
        }

        public void Event(string message, Dictionary<string, string> properties, [CallerMemberName] string caller = "")
        {
            // Adds the standard properties into the caller's own dictionary, so Add throws if it
            // already holds message, Email, Connection or AirSuiteVersion.
            foreach (var prop in GetProperties(message))
            {
                properties.Add(prop.Key, prop.Value);
            }
            Telemetry.TrackEvent(caller, properties);
        }

        public void TrackPageView(string name)
        {
            Telemetry.TrackPageView(name);
        }

        public void TrackException(Exception ex)
        {
            // Any failure while sending is swallowed, so reporting an exception cannot raise
            // another.
            try
            {
                Telemetry.TrackException(ex, GetProperties(""));
            }
            catch (Exception e) { }
        }

        private string GetEmail()
        {
            try
            {
                // Falls back to an empty string when the helper or email is null or the lookup
                // throws.
                return _authenticationHelper?.GetCachedEmail() ?? string.Empty;
            }
            catch (Exception e)
            {
                return string.Empty;
            }
        }

        public static bool GetConnectivity()
        {
            return InternetGetConnectedState(out var desc, 0);
        }
    }
}
