namespace Belranor.AirSuite.Core.AppDataFiles
{
    /// <summary>
    /// One sample of a logger channel, in the units of its channel.
    /// </summary>
    public class ChannelValue
    {
        public decimal SampleValue { get; set; }
    }
}
