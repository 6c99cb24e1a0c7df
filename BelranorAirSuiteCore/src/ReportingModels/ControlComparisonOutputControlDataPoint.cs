/*
 * One flow and power point on a control's curve in a control comparison result. It is tied to its
 * control summary by ControlComparisonOutputControlSummaryId and is exposed through
 * ICompressorOutputPoint.
 */
using System;
using Belranor.AirSuite.Core.Interfaces;

namespace Belranor.AirSuite.Core.ReportingModels
{
    public class ControlComparisonOutputControlDataPoint : BaseEntity, ICompressorOutputPoint
    {
        public ControlComparisonOutputControlDataPoint()
        {
        }

        /// <summary>
        /// The summary id is not set here, so the point stays unlinked until a caller assigns it.
        /// </summary>
        public ControlComparisonOutputControlDataPoint(decimal scfm, decimal packageKilowatts, decimal powerPercentage, decimal flowPercentage)
        {
            Scfm = scfm;
            PackageKilowatts = packageKilowatts;
            PowerPercentage = powerPercentage;
            FlowPercentage = flowPercentage;
        }

        public Guid ControlComparisonOutputControlSummaryId { get; set; }

        public decimal PowerPercentage { get; set; }

        public decimal FlowPercentage { get; set; }

        public decimal Scfm { get; set; }
        public decimal PackageKilowatts { get; set; }
    }
}
