using System;

namespace Belranor.AirSuite.Core.Users
{
    /// <summary>
    /// One role of a user; RoleId takes the values of RoleName.
    /// </summary>
    public class UserRole
    {
        public Guid UserProfileId { get; set; }
        public int RoleId { get; set; }
    }
}
