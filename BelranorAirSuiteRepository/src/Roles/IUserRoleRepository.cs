/*
 * Single-method contract that returns the UserRole list for a user-profile Guid.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Belranor.AirSuite.Core.Users;

namespace Belranor.AirSuite.Repository.Roles
{
    public interface IUserRoleRepository
    {
        Task<IList<UserRole>> GetAsync(Guid userProfileId);
    }
}
