#region Usings

using System.Collections.Generic;
using System.Threading.Tasks;
using Belranor.AirSuite.Core.LibraryModels;

#endregion

namespace Belranor.AirSuite.Service.Services.Interfaces
{
    /// <summary>
    /// Holds the built-in Belranor library of sites, utilities and compressors.
    /// </summary>
    public interface IBelranorLibraryCache
    {
        /// <summary>
        /// Must complete before the getters are used, since they return synchronously.
        /// </summary>
        Task LoadAsync();
        IList<Site> GetBelranorSites();
        IList<Utility> GetBelranorUtilities();
        IList<Compressor> GetBelranorCompressors();
    }
}
