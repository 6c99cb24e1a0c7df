/*
 * Numbers all 20 supported units from 1, keeping each quantity's units in adjacent values, such as
 * Feet 1 and Meters 2 for distance.
 */
namespace Belranor.AirSuite.Core.Units.Enums
{
    public enum Units
    {
        Feet = 1,
        Meters = 2,
        /// <summary>
        /// Acfm and Scfm are separate members, matching the two flow readings that IFlow exposes.
        /// </summary>
        Acfm = 3,
        Scfm = 4,
        CubicMetersPerHour = 5,
        CubicMetersPerMinute = 6,
        Lps = 7,
        Lpm = 8,
        Hp = 9,
        Kw = 10,
        Fahrenheit = 11,
        Celsius = 12,
        Gallons = 13,
        CubicFeet = 14,
        Liters = 15,
        CubicMeters = 16,
        PoundsPerSquareInch = 17,
        Bar = 18,
        PressureKilopascal = 19,
        KilogramPerSquareMeter = 20
    }
}
