using System;
using System.Data.Entity;
using System.Threading.Tasks;
using Belranor.AirSuite.Core.AuthModels;
using Belranor.AirSuite.Repository.Interfaces;
using Belranor.AirSuite.Repository.Data;

namespace Belranor.AirSuite.Repository.AuthRepositories
{
    public class UserTokenRepository : BaseRepository<UserToken>, IUserTokenRepository
    {
        public UserTokenRepository(BelranorDataContext context) : base(context)
        {
        }

        /// <summary>
        /// Returns any unexpired token, with no ordering or user filter, and compares against local
        /// time, so ExpiresOn must be stored in local time too. Untracked, so a token renewed
        /// through another context is read as stored.
        /// </summary>
        public async Task<UserToken> GetActiveTokenAsync()
        {
            var token = await Entities.AsNoTracking().FirstOrDefaultAsync(x => x.ExpiresOn > DateTime.Now);
            return token;
        }

        /// <summary>
        /// Upserts by ObjectId; on a match only ExpiresOn is copied, and every other field of the
        /// incoming token is ignored.
        /// </summary>
        public override async Task SaveAsync(UserToken token)
        {
            var existing = await Entities.FirstOrDefaultAsync(x => x.ObjectId == token.ObjectId);
            if (existing == null)
            {
                await InsertAsync(token);
            }
            else
            {
                existing.ExpiresOn = token.ExpiresOn;
                await UpdateAsync(existing);
            }
        }
    }
}
