/*
 * Declares two overloads that build site conditions: one from a stored site, and one from a
 * system-comparison site input.
 */
using Belranor.AirSuite.Core.Interfaces;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.Sites;

namespace Belranor.AirSuite.Service.Audits.Sites
{
    public interface ISiteConditionsFactory
    {
        SiteConditions GetSiteConditions(ISite site);
        SiteConditions GetSiteConditions(ISystemSiteInput site);
    }
}
