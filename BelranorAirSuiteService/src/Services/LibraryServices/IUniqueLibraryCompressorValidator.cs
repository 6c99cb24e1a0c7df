/*
 * Offers synchronous and async initialization, then a boolean check for an existing compressor key
 * that takes the selected compressor Guid and four descriptive strings.
 */
#region Usings

using System;
using System.Threading.Tasks;

#endregion

namespace Belranor.AirSuite.Service.Services.LibraryServices
{
    public interface IUniqueLibraryCompressorValidator
    {
        void Initialize();
        Task InitializeAsync();
        bool GetIsExistingCompressorKey(Guid selectedCompressorId, string modelNumber, string manufacturer, string type, string controlType);
    }
}
