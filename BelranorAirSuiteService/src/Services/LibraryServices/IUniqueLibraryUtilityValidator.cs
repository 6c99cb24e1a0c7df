/*
 * Declares Initialize and a boolean existence check for a utility key built from an id, name,
 * city, base rate and demand rate.
 */
#region Usings

using System;

#endregion

namespace Belranor.AirSuite.Service.Services.LibraryServices
{
    public interface IUniqueLibraryUtilityValidator
    {
        bool GetIsExistingUtilityKey(Guid id, string name, string city, decimal baseRate, decimal demandRate);
        void Initialize();
    }
}
