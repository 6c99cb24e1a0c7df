/*
 * Converts an actual flow reading to standard conditions using a site's ambient pressure, vapor
 * pressure and temperature. The two site overloads only resolve SiteConditions through the factory
 * and pass them to the third, which does the arithmetic.
 */
using Belranor.AirSuite.Core.Interfaces;
using Belranor.AirSuite.Service.Audits.Sites;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.Sites;

namespace Belranor.AirSuite.Service.Units
{
    public class ScfmFromAcfmConverter : IScfmFromAcfmConverter
    {
        private readonly ISiteConditionsFactory _siteConditionsFactory;
        private static readonly decimal StandardAtmospherePressure = 14.5038m;
        private static readonly decimal StandardTemperature = 68m;
        private static readonly decimal StandardVaporPressure = .08859m;
        private static readonly decimal Rhs = 0;

        public ScfmFromAcfmConverter(ISiteConditionsFactory siteConditionsFactory)
        {
            _siteConditionsFactory = siteConditionsFactory;
        }

        public decimal Convert(decimal acfm, ISite site)
        {
            var siteConditions = _siteConditionsFactory.GetSiteConditions(site);
            return Convert(acfm, siteConditions);
        }

        public decimal Convert(decimal acfm, ISystemSiteInput site)
        {
            var siteConditions = _siteConditionsFactory.GetSiteConditions(site);
            return Convert(acfm, siteConditions);
        }

        public decimal Convert(decimal acfm, SiteConditions siteConditions)
        {
            var lhs = siteConditions.AmbientAtmosphericPressure.GetValueAsStandard();
            var lhsd = siteConditions.AmbientSaturatedVaporPressure.GetValueAsStandard();
            var lhst = siteConditions.AmbientTemperature.GetValueAsStandard();

            // Scales flow by atmospheric minus vapor pressure over 14.5038, and by 528 over
            // temperature plus 460. For example, 100 with 14.7, 0.2 and 80 gives 100 × 14.5 /
            // 14.5038 × 528 / 540 ≈ 97.75.
            return (acfm * (lhs - lhsd)) / 14.5038m * 528 / (lhst + 460);
        }
    }
}
