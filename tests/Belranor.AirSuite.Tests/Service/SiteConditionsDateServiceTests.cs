/*
 * Checks that GetCurrentSiteConditions keeps the site's elevation and picks temperature and
 * humidity by the current month: the summer pair, the winter pair or the yearly averages. The
 * expected pair comes from today's month, so a run exercises only the season it falls in.
 */
using System;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Service.Services.LibraryServices;
using Xunit;

namespace Belranor.AirSuite.Tests.Service
{
    public class SiteConditionsDateServiceTests
    {
        [Fact]
        public void CurrentSiteConditions_TakeTheSeasonOfTodaysMonth()
        {
            var site = new Site
            {
                Elevation = 500m,
                SummerAmbientTemperature = 90m, SummerRelativeHumidity = 60m,
                WinterAmbientTemperature = 30m, WinterRelativeHumidity = 40m,
                AverageTemperature = 65m, AverageHumidity = 50m
            };
            var month = DateTime.Today.Month;
            // June to August is summer, November to January winter, the other months the average.
            var expected = month >= 6 && month <= 8 ? (90m, 60m) : month >= 11 || month == 1 ? (30m, 40m) : (65m, 50m);

            var conditions = new SiteConditionsDateService().GetCurrentSiteConditions(site);

            // Comparing one tuple checks all three values at once and shows them together on
            // failure.
            Assert.Equal((500m, expected.Item1, expected.Item2), (conditions.Elevation, conditions.AmbientTemperature, conditions.Humidity));
        }
    }
}
