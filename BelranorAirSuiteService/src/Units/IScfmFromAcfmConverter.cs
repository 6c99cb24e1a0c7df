/*
 * Declares conversions of an acfm value to a decimal, with one overload for each of three ways of
 * supplying site data: ISite, ISystemSiteInput or SiteConditions.
 */
using Belranor.AirSuite.Core.Interfaces;
using Belranor.AirSuite.Service.Audits.Sites;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.Sites;

namespace Belranor.AirSuite.Service.Units
{
    public interface IScfmFromAcfmConverter
    {
        decimal Convert(decimal acfm, ISite site);
        decimal Convert(decimal acfm, ISystemSiteInput site);
        decimal Convert(decimal acfm, SiteConditions siteConditions);
    }
}
