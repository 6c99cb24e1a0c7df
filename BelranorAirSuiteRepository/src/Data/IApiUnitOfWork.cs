/*
 * Slim unit of work whose only repository is UserProfiles, with Complete and Reset; it is
 * IDisposable, so wrap it in using.
 */
using Belranor.AirSuite.Repository.Interfaces;
using System;
using System.Threading.Tasks;

namespace Belranor.AirSuite.Repository.Data
{
    public interface IApiUnitOfWork : IDisposable
    {
        IUserProfileRepository UserProfiles { get; }

        Task<int> Complete();

        Task Reset();
    }
}
