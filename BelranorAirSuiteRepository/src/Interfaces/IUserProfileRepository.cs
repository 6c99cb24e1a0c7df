/*
 * Contract for UserProfile storage that adds lookups by email and by string objectId, plus sync;
 * IApiUnitOfWork also exposes it.
 */
using System.Threading.Tasks;
using Belranor.AirSuite.Core.AuthModels;

namespace Belranor.AirSuite.Repository.Interfaces
{
    public interface IUserProfileRepository : IRepository<UserProfile>
    {
        Task<UserProfile> GetByEmailAsync(string email);
        Task<UserProfile> GetByObjectIdAsync(string objectId);
        Task SyncAsync(UserProfile userProfile);
    }
}
