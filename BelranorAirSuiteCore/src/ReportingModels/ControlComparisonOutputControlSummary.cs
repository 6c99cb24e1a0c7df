/*
 * Stores one control's result within a control comparison: cost, name, power at zero flow, colour
 * index and curve points. The copying constructor builds it from an ICompressorOutputSummary with
 * a new point object for each source point, but it leaves ControlId and ControlsComparisonId for
 * the caller to set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Belranor.AirSuite.Core.Interfaces;

namespace Belranor.AirSuite.Core.ReportingModels
{
    public class ControlComparisonOutputControlSummary : BaseEntity
    {
        private ICollection<ControlComparisonOutputControlDataPoint> _dataPoints;

        public ControlComparisonOutputControlSummary()
        {
            
        }

        public ControlComparisonOutputControlSummary(ICompressorOutputSummary compressorOutput)
        {
            AnnualCost = compressorOutput.AnnualCost;
            Name = compressorOutput.Name;
            PowerAtZeroFlow = compressorOutput.PowerAtZeroFlow;
            ColorIndex = compressorOutput.ColorIndex;

            // ToList takes a snapshot of the source points, and each point is copied value by
            // value into a new object.
            compressorOutput.DataPoints.ToList().ForEach(point =>
            {
                DataPoints.Add(new ControlComparisonOutputControlDataPoint(point.Scfm, point.PackageKilowatts, point.PowerPercentage, point.FlowPercentage));
            });
        }

        public Guid ControlsComparisonId { get; set; }

        public Guid ControlId { get; set; }

        public decimal AnnualCost { get; set; }

        public string Name { get; set; }

        public decimal PowerAtZeroFlow { get; set; }

        public int ColorIndex { get; set; }

        public virtual ICollection<ControlComparisonOutputControlDataPoint> DataPoints
        {
            // A list is created on first read, even after a null assignment, so DataPoints never
            // returns null.
            get { return _dataPoints ?? (_dataPoints = new List<ControlComparisonOutputControlDataPoint>()); }
            set => _dataPoints = value;
        }
    }
}
