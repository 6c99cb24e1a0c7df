/*
 * Stores one compressor's result within a basic comparison: cost, name, power at zero flow, colour
 * index and curve points. The copying constructor turns a general ICompressorOutputSummary into
 * this storable form and makes a new point object for each source point.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Belranor.AirSuite.Core.Interfaces;

namespace Belranor.AirSuite.Core.ReportingModels
{
    public class BasicComparisonOutputCompressorSummary : BaseEntity
    {
        private ICollection<BasicComparisonOutputCompressorPoint> _dataPoints;

        public BasicComparisonOutputCompressorSummary()
        {
        }

        public BasicComparisonOutputCompressorSummary(ICompressorOutputSummary compressorOutput)
        {
            CompressorId = compressorOutput.CompressorId;
            AnnualCost = compressorOutput.AnnualCost;
            Name = compressorOutput.Name;
            PowerAtZeroFlow = compressorOutput.PowerAtZeroFlow;
            ColorIndex = compressorOutput.ColorIndex;

            // ToList takes a snapshot of the source points, and each point is copied value by
            // value into a new object.
            compressorOutput.DataPoints.ToList().ForEach(point =>
            {
                DataPoints.Add(new BasicComparisonOutputCompressorPoint(point.Scfm, point.PackageKilowatts, point.PowerPercentage, point.FlowPercentage));
            });
        }

        public Guid BasicComparisonId { get; set; }

        public Guid CompressorId { get; set; }

        public string Name { get; set; }

        public decimal AnnualCost { get; set; }

        public decimal PowerAtZeroFlow { get; set; }

        public int ColorIndex { get; set; }

        public virtual ICollection<BasicComparisonOutputCompressorPoint> DataPoints
        {
            // A list is created on first read, even after a null assignment, so DataPoints never
            // returns null and the constructor can add to it directly.
            get { return _dataPoints ?? (_dataPoints = new List<BasicComparisonOutputCompressorPoint>()); }
            set => _dataPoints = value;
        }
    }
}
