/*
 * Per-user unit choices. Each XUnitId and XUnit pair follows Entity Framework's foreign key naming
 * convention, giving one stored id and one navigable Unit per quantity.
 */
namespace Belranor.AirSuite.Core.SettingsModels
{
    /// <summary>
    /// The units a user works in, one Unit per kind, and the currency symbol.
    /// </summary>
    public class UserUnitSettings : ChildEntity
    {
        #region Properties

        public int DistanceUnitId { get; set; }
        public int FlowUnitId { get; set; }
        public int PowerUnitId { get; set; }
        public int PressureUnitId { get; set; }
        public int TemperatureUnitId { get; set; }
        public int VolumeUnitId { get; set; }
        /// <summary>
        /// Currency has no Unit row; it is kept as a string.
        /// </summary>
        public string MonetaryUnit { get; set; }
        public virtual Unit DistanceUnit { get; set; }
        public virtual Unit FlowUnit { get; set; }
        public virtual Unit PowerUnit { get; set; }
        public virtual Unit PressureUnit { get; set; }
        public virtual Unit TemperatureUnit { get; set; }
        public virtual Unit VolumeUnit { get; set; }

        #endregion
    }
}
