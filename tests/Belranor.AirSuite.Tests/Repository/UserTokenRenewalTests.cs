using System;
using System.Threading.Tasks;
using Belranor.AirSuite.Core.AuthModels;
using Belranor.AirSuite.Repository.AuthRepositories;
using Belranor.AirSuite.Repository.Data;
using Xunit;

namespace Belranor.AirSuite.Tests.Repository
{
    /// <summary>
    /// Renew Key saves the new expiry through the login's unit of work; the dashboard's token
    /// repository, which keeps its own context for the whole program, then reads it for
    /// "Key Expires ...". No other test stores a token in the tests' shared in-memory database.
    /// </summary>
    public class UserTokenRenewalTests
    {
        [Fact]
        public async Task GetActiveToken_ReadsTheExpiryRenewedThroughAnotherContext()
        {
            var dashboard = new UserTokenRepository(new BelranorDataContext());
            using (var login = new UnitOfWork(new BelranorDataContext()))
            {
                await login.UserTokens.SaveAsync(new UserToken("obj-1", DateTime.Today.AddDays(2)));
                await dashboard.GetActiveTokenAsync();
                await login.UserTokens.SaveAsync(new UserToken("obj-1", DateTime.Today.AddDays(90)));
            }

            Assert.Equal(DateTime.Today.AddDays(90), (await dashboard.GetActiveTokenAsync()).ExpiresOn);
        }
    }
}
