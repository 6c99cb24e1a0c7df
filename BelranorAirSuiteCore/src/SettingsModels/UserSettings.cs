using System;
using Belranor.AirSuite.Core.LibraryModels;

namespace Belranor.AirSuite.Core.SettingsModels
{
    /// <summary>
    /// A user's settings; they share their key with the user profile, and the unit settings share
    /// it again.
    /// </summary>
    public class UserSettings : ChildEntity
    {
        #region Properties

        public int RegionId { get; set; }
        public Guid? DefaultUtilityId { get; set; }
        /// <summary>
        /// The loaded percent new compressors start with; DefaultDecimal.UnsetValue when none is
        /// chosen.
        /// </summary>
        public decimal LoadedPercent { get; set; }
        public string LogAirPath { get; set; }
        public string ViewAirPath { get; set; }
        public virtual Region UserRegion { get; set; }
        public virtual Utility DefaultUtility { get; set; }
        public virtual UserUnitSettings UserUnitSettings { get; set; }

        #endregion
    }
}
