namespace Belranor.AirSuite.Core
{
    /// <summary>
    /// Standard air: 14.5038 psia (1 bar), 68 °F and dry (relative humidity 0), the values the
    /// flow conversions elsewhere in the program hold as their own constants.
    /// </summary>
    public static class Standards
    {
        public const decimal StandardAtmosphericPressure = 14.5038m;
        public const decimal StandardTemperature = 68m;
        public const decimal DryAirRh = 0m;
    }
}
