/*
 * Declares a library compressor cache: LoadAsync fills it, GetCached returns the compressors held,
 * and CacheModified notifies subscribers of changes.
 */
using Belranor.AirSuite.Core.LibraryModels;
using System.Threading.Tasks;
using System.Collections.Generic;
using System;
namespace Belranor.AirSuite.Service.Compressors
{
    public interface ILibraryCompressorCache
    {
        event EventHandler CacheModified;
        Task LoadAsync();
        IList<Compressor> GetCached();
    }
}
