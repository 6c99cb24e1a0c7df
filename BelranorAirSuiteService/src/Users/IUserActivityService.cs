/*
 * Declares user activity and telemetry recording: asynchronous activity events, optionally tied to
 * an entity id, plus synchronous exception, event, trace and page-view tracking.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Belranor.AirSuite.Core.AuthModels.UserActivities;

namespace Belranor.AirSuite.Service.Users
{
    public interface IUserActivityService
    {
        Task AddEventAsync(IUserActivity activity, Guid entityId);
        Task AddEventAsync(IUserActivity activity);
        void TrackException(Exception ex);
        /// <summary>
        /// When caller is left out, the compiler fills it with the calling member's name; the same
        /// holds for the overload and Trace below.
        /// </summary>
        void Event(string message = "", [CallerMemberName] string caller = "");
        void Event(string message, Dictionary<string, string> properties, [CallerMemberName] string caller = "");
        void Trace(string message = "", [CallerMemberName] string caller = "");
        void TrackPageView(string name);
    }
}
