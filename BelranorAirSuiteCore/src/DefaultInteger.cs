namespace Belranor.AirSuite.Core
{
    /// <summary>
    /// Marker for an integer that has not been entered yet (an unknown sample rate), so it can be
    /// told apart from a real value. It is negative, so checks for a positive value reject it.
    /// </summary>
    public static class DefaultInteger
    {
        public const int UnsetValue = -5000;
    }
}
