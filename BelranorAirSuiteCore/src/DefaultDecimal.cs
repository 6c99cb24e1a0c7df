namespace Belranor.AirSuite.Core
{
    /// <summary>
    /// Marker for a decimal that has not been entered yet, so it can be told apart from a real
    /// zero. It is negative, so checks that require a positive value reject it. The migration
    /// that adds RunningAveragePressure fills existing rows with the same value.
    /// </summary>
    public static class DefaultDecimal
    {
        public const decimal UnsetValue = -5000m;
    }
}
