/*
 * Contract for UserToken storage that adds a parameterless query for a single token.
 */
using Belranor.AirSuite.Core.AuthModels;
using System.Data.Entity;
using System.Threading.Tasks;

namespace Belranor.AirSuite.Repository.Interfaces
{
    public interface IUserTokenRepository : IRepository<UserToken>
    {
        Task<UserToken> GetActiveTokenAsync();
    }
}
