using Belranor.AirSuite.App.Library.Controls;
using Belranor.AirSuite.Service.Services.Interfaces;

namespace Belranor.AirSuite.App.Library.Dialogs
{
    /// <summary>
    /// Backs the site dialog of AddEditCustomerPage: the site a customer's city and location
    /// require, added as on AddEditSitePage.
    /// </summary>
    public class AddSiteViewModel : AddEditSiteViewModel
    {
        public AddSiteViewModel(ISiteService siteService, IUserSettingsCache userSettingsCache, SiteLocationViewModel locationViewModel)
            : base(siteService, userSettingsCache, locationViewModel)
        {
        }
    }
}
