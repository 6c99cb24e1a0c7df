/*
 * Persists a user's settings on top of ChildRepository<UserSettings>. Reads and the main update go
 * through EF, where UpdateAsync copies new values onto the loaded row and saves. Paths, default
 * settings and unit settings are written by stored procedures through Context.Database, so
 * entities already loaded in the context do not reflect those writes.
 */
using System;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using System.Threading.Tasks;
using Belranor.AirSuite.Core.AuthModels;
using Belranor.AirSuite.Core.SettingsModels;
using Belranor.AirSuite.Repository.Data;
using Belranor.AirSuite.Repository.Interfaces;

namespace Belranor.AirSuite.Repository.SettingsRepositories
{
    public class UserSettingsRepository : ChildRepository<UserSettings>, IUserSettingsRepository
    {
        public UserSettingsRepository(BelranorDataContext context) : base(context)
        {
        }

        /// <summary>
        /// Matches settings whose Id equals the profile's Id and, if several match, takes the
        /// newest by DateCreated; null when none exists.
        /// </summary>
        public async Task<UserSettings> GetUserSettingsByUserProfile(UserProfile userProfile)
        {
            if (userProfile == null)
            {
                throw new System.ArgumentNullException("userProfile");
            }

            return await Entities
                .Where(u => u.Id.Equals(userProfile.Id))
                .OrderByDescending(u => u.DateCreated)
                .FirstOrDefaultAsync();
        }

        /// <summary>
        /// Both path savers pass the string as a single parameter to their procedure and return
        /// nothing.
        /// </summary>
        public async Task SaveLogAirPathAsync(string logAirPath)
        {
            var pathParam = new SqlParameter("@path", logAirPath);

            await Context.Database.ExecuteSqlCommandAsync("exec dbo.[SaveLogAirPath] @path", pathParam);
        }

        public async Task SaveViewAirPathAsync(string viewAirPath)
        {
            var pathParam = new SqlParameter("@path", viewAirPath);

            await Context.Database.ExecuteSqlCommandAsync("exec dbo.[SaveViewAirPath] @path", pathParam);
        }

        /// <summary>
        /// Loads the row with its UserUnitSettings, but SetValues copies only the scalar values of
        /// settings, so the child collection is not written here; throws when no row has
        /// settings.Id.
        /// </summary>
        public async Task UpdateAsync(UserSettings settings)
        {
            var existingSettings = await Entities
                .Include(c => c.UserUnitSettings)
                .FirstOrDefaultAsync(x => x.Id == settings.Id);

            if (existingSettings == null)
            {
                throw new System.NotImplementedException("Existing settings not found");
            }

            settings.Id = existingSettings.Id;

            Context.Entry(existingSettings).CurrentValues.SetValues(settings);
            await Context.SaveChangesAsync();
        }

        /// <summary>
        /// The defaults are created entirely inside SaveDefaultSettings from the profile Id.
        /// </summary>
        public async Task SaveDefaultSettingsAsync(Guid userProfileId)
        {
            var idParam = new SqlParameter("@Id", userProfileId);

            await Context.Database.ExecuteSqlCommandAsync("exec dbo.[SaveDefaultSettings] @Id", idParam);
        }

        public async Task SaveUserUnitSettingsAsync(UserUnitSettings userUnitSettings)
        {
            // A DateCreated before year 1753 is replaced with 1 January 1753, so an unset
            // DateTime.MinValue becomes that date while any later date passes unchanged.
            userUnitSettings.DateCreated = userUnitSettings.DateCreated.Year < 1753 ? new DateTime(1753, 1, 1) : userUnitSettings.DateCreated;

            var idParam = new SqlParameter("@Id", userUnitSettings.Id);
            var distanceParam = new SqlParameter("@DistanceUnitId", userUnitSettings.DistanceUnitId);
            var flowParam = new SqlParameter("@FlowUnitId", userUnitSettings.FlowUnitId);
            var powerParam = new SqlParameter("@PowerUnitId", userUnitSettings.PowerUnitId);
            var tempParam = new SqlParameter("@TemperatureUnitId", userUnitSettings.TemperatureUnitId);
            var volParam = new SqlParameter("@VolumeUnitId", userUnitSettings.VolumeUnitId);
            var pressParam = new SqlParameter("@PressureUnitId", userUnitSettings.PressureUnitId);
            // A null MonetaryUnit is sent as an empty string, because a SqlParameter whose value
            // is null counts as not supplied.
            var monetaryParam = new SqlParameter("@MonetaryUnit", userUnitSettings.MonetaryUnit ?? string.Empty);
            var dateParam = new SqlParameter("@DateCreated", userUnitSettings.DateCreated);

            // The arguments are positional, so their order must match the procedure's parameter
            // order.
            await Context.Database.ExecuteSqlCommandAsync("exec dbo.[SaveUserUnitSettings] @Id, @DistanceUnitId, @FlowUnitId, @PowerUnitId, @TemperatureUnitId, @VolumeUnitId, @PressureUnitId, @MonetaryUnit, @DateCreated",
                idParam, distanceParam, flowParam, powerParam, tempParam, volParam, pressParam, monetaryParam, dateParam);
        }
    }
}
