/*
 * Detects whether a combination of model number, manufacturer, type and control type is already
 * used by a different library compressor. It keeps a dictionary keyed on those four strings.
 * InitializeAsync fills it from the compressor service and Initialize fills it from the compressor
 * cache. The dictionary is rebuilt from the cache whenever the cache raises CacheModified.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Core.LibraryModels.Interfaces;
using Belranor.AirSuite.Service.Compressors;
using Belranor.AirSuite.Service.Services.Interfaces;

namespace Belranor.AirSuite.Service.Services.LibraryServices
{
    public class UniqueLibraryCompressorValidator : IUniqueLibraryCompressorValidator
    {
        private readonly ICompressorService _compressorService;
        private readonly ILibraryCompressorCache _compressorCache;
        /// <summary>
        /// Keyed by (model number, manufacturer, type, control type). Tuple keys compare the
        /// strings exactly, so differences in case or spacing count as different compressors.
        /// </summary>
        private readonly Dictionary<Tuple<string, string, string, string>, Compressor> _compressorLookup;

        public UniqueLibraryCompressorValidator(ICompressorService compressorService, ILibraryCompressorCache compressorCache)
        {
            _compressorService = compressorService;
            _compressorCache = compressorCache;
            _compressorLookup = new Dictionary<Tuple<string, string, string, string>, Compressor>();

            _compressorCache.CacheModified += this.CompressorCacheOnCacheModified;
        }

        private void CompressorCacheOnCacheModified(object sender, EventArgs eventArgs)
        {
            // Clearing first is required because Initialize skips loading while the lookup has any
            // entries.
            _compressorLookup.Clear();
            Initialize();
        }

        public async Task InitializeAsync()
        {
            var compressors = await _compressorService.GetAll();

            foreach (var compressor in compressors)
            {
                var key = GetCompressorKey(compressor);

                // When two compressors share a key, the first one read keeps the slot and later
                // ones are ignored.
                if (!_compressorLookup.ContainsKey(key))
                {
                    _compressorLookup.Add(key, compressor);
                }
            }
        }

        public void Initialize()
        {
            // Loads only into an empty lookup, so repeated calls are cheap. An empty cache leaves
            // the lookup empty, and the next call reads the cache again.
            if (_compressorLookup.Any())
            {
                return;
            }

            var compressors = _compressorCache.GetCached();

            foreach (var compressor in compressors)
            {
                var key = GetCompressorKey(compressor);

                if (!_compressorLookup.ContainsKey(key))
                {
                    _compressorLookup.Add(key, compressor);
                }
            }
        }

        /// <summary>
        /// Does not fill the lookup itself, so it returns false until InitializeAsync or Initialize
        /// has run. A blank field also returns false. A match counts only when it belongs to
        /// another Id, so the compressor being edited is not flagged against itself.
        /// </summary>
        public bool GetIsExistingCompressorKey(Guid compressorId, string modelNumber, string manufacturer, string type, string controlType)
        {
            if (string.IsNullOrWhiteSpace(manufacturer) || string.IsNullOrWhiteSpace(modelNumber) ||
               string.IsNullOrWhiteSpace(type) || string.IsNullOrWhiteSpace(controlType))
            {
                return false;
            }

            var key = Tuple.Create(modelNumber, manufacturer, type, controlType);

            if (!_compressorLookup.ContainsKey(key))
            {
                return false;
            }

            return _compressorLookup[key].Id != compressorId;
        }

        private Tuple<string, string, string, string> GetCompressorKey(ICompressor compressor)
        {
            return GetCompressorKey(compressor.ModelNumber, compressor.Manufacturer, compressor.Type, compressor.ControlType);
        }

        private Tuple<string, string, string, string> GetCompressorKey(string modelNumber, string manufacturer, string type, string controlType)
        {
            return Tuple.Create(modelNumber, manufacturer, type, controlType);
        }
    }
}
