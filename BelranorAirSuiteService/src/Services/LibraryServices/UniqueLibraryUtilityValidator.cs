/*
 * Detects whether a combination of utility name, city, base rate and demand rate already belongs
 * to a different library utility. It uses a dictionary built from the utility cache and rebuilds
 * it whenever the cache raises CacheModified.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Repository.Data;
using Belranor.AirSuite.Service.Services.Interfaces;
using Belranor.AirSuite.Service.Utilities;

namespace Belranor.AirSuite.Service.Services.LibraryServices
{
    public class UniqueLibraryUtilityValidator : IUniqueLibraryUtilityValidator
    {
        private readonly ILibraryUtilityCache _cache;
        /// <summary>
        /// The decimal parts compare by value, so rates 0.10 and 0.1 form the same key, while the
        /// name and city strings must match exactly.
        /// </summary>
        private readonly Dictionary<Tuple<string, string, decimal, decimal>, Utility> _utilityLookup;

        public UniqueLibraryUtilityValidator(ILibraryUtilityCache cache)
        {
            _cache = cache;
            _utilityLookup = new Dictionary<Tuple<string, string, decimal, decimal>, Utility>();

            _cache.CacheModified += OnCacheModified;
        }

        private void OnCacheModified(object sender, EventArgs eventArgs)
        {
            _utilityLookup.Clear();
            Initialize();
        }

        public void Initialize()
        {
            if (_utilityLookup.Any())
            {
                return;
            }

            var utilities = _cache.GetCached();

            foreach (var utility in utilities)
            {
                var key = GetCompressorKey(utility);

                if (!_utilityLookup.ContainsKey(key))
                {
                    _utilityLookup.Add(key, utility);
                }
            }
        }

        public bool GetIsExistingUtilityKey(Guid id, string name, string city, decimal baseRate, decimal demandRate)
        {
            // Fills the lookup on first use, so callers need no separate setup step. With an empty
            // cache it reads the cache again on every call.
            Initialize();

            if (string.IsNullOrWhiteSpace(name) || string.IsNullOrWhiteSpace(city))
            {
                return false;
            }

            var key = Tuple.Create(name, city, baseRate, demandRate);

            if (!_utilityLookup.ContainsKey(key))
            {
                return false;
            }

            // A blank name or city returns false. A match counts only when its Id differs from the
            // one passed, so the utility being edited does not clash with itself. When several
            // utilities share a key, the first cached one is the one compared.
            return _utilityLookup[key].Id != id;
        }

        private Tuple<string, string, decimal, decimal> GetCompressorKey(Utility utility)
        {
            return GetCompressorKey(utility.Name, utility.City, utility.BaseRate, utility.DemandRate);
        }

        private Tuple<string, string, decimal, decimal> GetCompressorKey(string name, string city, decimal baseRate, decimal demandRate)
        {
            return Tuple.Create(name, city, baseRate, demandRate);
        }
    }
}
