/*
 * Defines a lookup entity that pairs an integer elevation with a decimal pressure.
 */
namespace Belranor.AirSuite.Core.LookupModels
{
    public class LookupElevationPressure : LookupEntity
    {
        public int Elevation { get; set; }
        public decimal Pressure { get; set; }
    }
}
