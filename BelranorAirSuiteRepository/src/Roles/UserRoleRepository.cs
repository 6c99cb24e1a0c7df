/*
 * Reads a user's role assignments from BelranorDataContext.UserRoles by profile Id.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using Belranor.AirSuite.Core.Users;
using Belranor.AirSuite.Repository.Data;
using Belranor.AirSuite.Repository.Roles;

namespace Belranor.AirSuite.Repository.Roles
{
    public class UserRoleRepository : IUserRoleRepository
    {
        private readonly BelranorDataContext _context;

        public UserRoleRepository(BelranorDataContext context)
        {
            _context = context;
        }

        /// <summary>
        /// Returns every matching row as a tracked list, which is empty rather than null when the
        /// profile has no roles.
        /// </summary>
        public async Task<System.Collections.Generic.IList<UserRole>> GetAsync(Guid userProfileId)
        {
            return await _context.UserRoles
                .Where(x => x.UserProfileId == userProfileId)
                .ToListAsync();
        }
    }
}
