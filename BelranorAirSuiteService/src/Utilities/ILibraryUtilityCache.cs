/*
 * Declares a cache of library Utility items with an asynchronous load, a synchronous read and a
 * CacheModified event.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Belranor.AirSuite.Core.LibraryModels;

namespace Belranor.AirSuite.Service.Utilities
{
    public interface ILibraryUtilityCache
    {
        event EventHandler CacheModified;
        IList<Utility> GetCached();
        Task LoadAsync();
    }
}
