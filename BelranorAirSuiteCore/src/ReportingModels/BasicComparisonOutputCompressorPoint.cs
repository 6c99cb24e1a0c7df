/*
 * One flow and power point on a compressor's curve in a basic comparison result. It is tied to its
 * compressor summary by BasicComparisonOutputCompressorSummaryId and is exposed through
 * ICompressorOutputPoint.
 */
using System;
using Belranor.AirSuite.Core.Interfaces;

namespace Belranor.AirSuite.Core.ReportingModels
{
    public class BasicComparisonOutputCompressorPoint : BaseEntity, ICompressorOutputPoint
    {
        public BasicComparisonOutputCompressorPoint()
        {}

        /// <summary>
        /// The summary id is not set here, so the point stays unlinked until a caller assigns it.
        /// </summary>
        public BasicComparisonOutputCompressorPoint(decimal scfm, decimal packageKilowatts, decimal powerPercentage, decimal flowPercentage)
        {
            Scfm = scfm;
            PackageKilowatts = packageKilowatts;
            PowerPercentage = powerPercentage;
            FlowPercentage = flowPercentage;
        }

        public Guid BasicComparisonOutputCompressorSummaryId { get; set; }

        public decimal PowerPercentage { get; set; }
        public decimal FlowPercentage { get; set; }
        public decimal Scfm { get; set; }
        public decimal PackageKilowatts { get; set; }
    }
}
