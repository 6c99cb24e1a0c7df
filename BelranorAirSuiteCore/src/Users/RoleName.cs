/*
 * Lists the user roles; Admin, with the value 1, is the only one.
 */
using Belranor.AirSuite.Core.Sync;

namespace Belranor.AirSuite.Core.Users
{
    public enum RoleName
    {
        Admin = 1
    }
}
