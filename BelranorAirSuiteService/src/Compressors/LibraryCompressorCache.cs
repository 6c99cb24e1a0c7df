/*
 * Holds an in-memory list of library compressors. LoadAsync replaces it with the repository's full
 * list and raises CacheModified after each load.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Repository.Interfaces;

namespace Belranor.AirSuite.Service.Compressors
{
    public class LibraryCompressorCache : ILibraryCompressorCache
    {
        public event EventHandler CacheModified;

        private IList<Compressor> _compressors;

        private readonly ICompressorRepository _compressorRepository;

        public LibraryCompressorCache(ICompressorRepository compressorRepository)
        {
            _compressorRepository = compressorRepository;
            // Before the first load, GetCached returns this empty list.
            _compressors = new List<Compressor>();
        }

        public async Task LoadAsync()
        {
            _compressors = await _compressorRepository.GetAll();

            OnCacheModified();
        }

        public IList<Compressor> GetCached()
        {
            // Returns the cached list itself, not a copy, so callers share the same instance until
            // the next load.
            return _compressors;
        }

        protected virtual void OnCacheModified()
        {
            CacheModified?.Invoke(this, EventArgs.Empty);
        }
    }
}
