/*
 * Runs the settings page's save command against a SettingsViewModel assembled by hand, then reads
 * what reached storage from a list of recorded calls. The view models are built without their
 * constructors, and their private fields are filled by reflection, so only the pieces the save
 * touches exist. A real UserProfileService sits on a recording unit of work, so its calls and the
 * settings cache's calls land in the same ordered list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using Belranor.AirSuite.App.Library.Compressors;
using Belranor.AirSuite.App.Settings;
using Belranor.AirSuite.App.Settings.Controls;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Core.SettingsModels;
using Belranor.AirSuite.Repository.Data;
using Belranor.AirSuite.Service.Services.AuthServices;
using Belranor.AirSuite.Service.Services.Interfaces;
using Xunit;

namespace Belranor.AirSuite.Tests.App
{
    /// <summary>
    /// Save on the settings page writes the units the user chose, under the profile's Id,
    /// through UserProfileService.UpdateAsync to SaveUserUnitSettingsAsync, and keeps the saved
    /// LogAir path in the settings it writes.
    /// </summary>
    public class SettingsSaveTests
    {
        [Fact]
        public void Save_WritesTheChosenUnitSettings()
        {
            var profileId = Guid.NewGuid();
            var calls = new List<IMethodCallMessage>();
            // GetUninitializedObject skips every constructor and field initializer, leaving all
            // fields null or zero until they are set below.
            var units = (UnitsViewModel)FormatterServices.GetUninitializedObject(typeof(UnitsViewModel));
            units.SelectedDistance = new Unit { Id = 2 };
            units.SelectedFlow = new Unit { Id = 4 };
            units.SelectedPower = new Unit { Id = 10 };
            units.SelectedTemperature = new Unit { Id = 12 };
            units.SelectedVolume = new Unit { Id = 14 };
            units.SelectedPressure = new Unit { Id = 18 };
            units.SelectedDefaultUtility = new Utility { Id = Guid.NewGuid() };
            var profile = new UserProfileViewModel(null);
            Set(profile, "_id", profileId);
            var settings = (SettingsViewModel)FormatterServices.GetUninitializedObject(typeof(SettingsViewModel));
            Set(settings, "_userSettings", new UserSettings { Id = profileId, LogAirPath = @"D:\LogAir\LogAir.exe" });
            Set(settings, "_userSettingsCache", Recorder.Of<IUserSettingsCache>(calls));
            Set(settings, "_userProfileService", new UserProfileService(Recorder.Of<IUnitOfWork>(calls)));
            settings.UnitsViewModel = units;
            settings.UserProfileViewModel = profile;
            settings.CompressorLoadedPercentViewModel = new CompressorLoadedPercentViewModel();

            // Every Task the Recorder returns is already complete, so the awaited steps behind the
            // command can finish before Execute returns, and the calls are read straight after.
            settings.SaveCommand.Execute(null);

            var saved = (UserUnitSettings)calls.Single(c => c.MethodName == "SaveUserUnitSettingsAsync").Args[0];
            Assert.Equal(profileId, saved.Id);
            // There are six distinct ids, one per unit kind, so a unit written to the wrong field
            // shows up as a mismatch here.
            Assert.Equal(new[] { 2, 4, 10, 12, 14, 18 }, new[] { saved.DistanceUnitId, saved.FlowUnitId, saved.PowerUnitId,
                saved.TemperatureUnitId, saved.VolumeUnitId, saved.PressureUnitId });
            // Only the UpdateAsync call whose argument is a UserSettings is taken, so UpdateAsync
            // calls with other arguments do not count.
            var written = (UserSettings)calls.Single(c => c.MethodName == "UpdateAsync" && c.Args[0] is UserSettings).Args[0];
            Assert.Equal(@"D:\LogAir\LogAir.exe", written.LogAirPath);
        }

        /// <summary>
        /// GetField returns null for a name that is not a private instance field declared on the
        /// object's runtime type. Renaming such a field therefore makes this line throw
        /// NullReferenceException.
        /// </summary>
        private static void Set(object target, string field, object value) =>
            target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(target, value);

        /// <summary>
        /// The unit of work, its repositories and the settings cache: every call is kept, a Task
        /// completes at once and a repository property gives another recorder.
        /// </summary>
        private class Recorder : RealProxy
        {
            private readonly List<IMethodCallMessage> _calls;

            private Recorder(Type type, List<IMethodCallMessage> calls) : base(type) => _calls = calls;

            public static T Of<T>(List<IMethodCallMessage> calls) => (T)new Recorder(typeof(T), calls).GetTransparentProxy();

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                var returnType = ((MethodInfo)call.MethodBase).ReturnType;
                _calls.Add(call);
                // Task is tested first, so an async method gets a finished Task. Any other return
                // type, such as Task<T> or bool, makes the call throw NotSupportedException. The
                // save path may therefore only use methods returning Task, void or an interface.
                var result = returnType == typeof(Task) ? Task.CompletedTask
                    : returnType.IsInterface ? new Recorder(returnType, _calls).GetTransparentProxy()
                    : returnType == typeof(void) ? null
                    : throw new NotSupportedException(call.MethodName);
                return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
            }
        }
    }
}
