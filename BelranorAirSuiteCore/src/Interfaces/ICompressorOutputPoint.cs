namespace Belranor.AirSuite.Core.Interfaces
{
    /// <summary>
    /// One curve point of a compressor output: flow and package power, absolute and as percentages.
    /// </summary>
    public interface ICompressorOutputPoint
    {
        decimal Scfm { get; }
        decimal PackageKilowatts { get; }
        decimal PowerPercentage { get; }
        decimal FlowPercentage { get; }
    }
}
