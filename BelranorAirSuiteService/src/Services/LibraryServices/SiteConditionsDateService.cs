/*
 * Picks the ambient temperature and relative humidity for a site from the current local month, and
 * pairs them with the site's elevation.
 */
using System;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Service.Models.Calculators;

namespace Belranor.AirSuite.Service.Services.LibraryServices
{
    public class SiteConditionsDateService : ISiteConditionsDateService
    {
        public CurrentSiteConditions GetCurrentSiteConditions(Site site)
        {
            decimal elevation = site.Elevation;
            decimal temp;
            decimal rh;

            int month = DateTime.Today.Month;

            // June to August uses the summer values and November to January the winter values.
            // Every other month, for example February, March or October, uses the site averages.
            if (month == 6 || month == 7 || month == 8)
            {
                temp = site.SummerAmbientTemperature;
                rh = site.SummerRelativeHumidity;
            }
            else if (month == 11 || month == 12 || month == 1)
            {
                temp = site.WinterAmbientTemperature;
                rh = site.WinterRelativeHumidity;
            }
            else
            {
                temp = site.AverageTemperature;
                rh = site.AverageHumidity;
            }

            return new CurrentSiteConditions(elevation, temp, rh);
        }
    }
}
