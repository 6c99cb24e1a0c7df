using Belranor.AirSuite.Core.Interfaces;

namespace Belranor.AirSuite.Core.ReportingModels.ComparisonOutputs
{
    /// <summary>
    /// One computed curve point of a compared compressor, not an entity: flow, package kW and the
    /// two percentages, which the stored comparison points copy from.
    /// </summary>
    public class StandardCompressorDataPoint : ICompressorOutputPoint
    {
        public StandardCompressorDataPoint(decimal scfm, decimal packageKilowatts, decimal powerPercentage, decimal flowPercentage)
        {
            Scfm = scfm;
            PackageKilowatts = packageKilowatts;
            PowerPercentage = powerPercentage;
            FlowPercentage = flowPercentage;
        }

        public decimal Scfm { get; }
        public decimal PackageKilowatts { get; }
        public decimal PowerPercentage { get; }
        public decimal FlowPercentage { get; }
    }
}
