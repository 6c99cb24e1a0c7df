/*
 * An in-memory ICompressorOutputSummary with no entity base that holds a compressor's cost, name,
 * zero-flow power, colour index and points. The basic and control comparison summaries can be
 * built from it.
 */
using System;
using System.Collections.Generic;
using Belranor.AirSuite.Core.Interfaces;

namespace Belranor.AirSuite.Core.ReportingModels
{
    public class StandardCompressorOutputSummary : ICompressorOutputSummary
    {
        private ICollection<ICompressorOutputPoint> _dataPoints;

        public Guid CompressorId { get; set; }

        public decimal MaxAcfm { get; set; }

        public decimal AnnualCost { get; set; }

        public string Name { get; set; }

        public decimal PowerAtZeroFlow { get; set; }

        public int ColorIndex { get; set; }

        public virtual ICollection<ICompressorOutputPoint> DataPoints
        {
            // Never returns null, because a list is made on first read.
            get { return _dataPoints ?? (_dataPoints = new List<ICompressorOutputPoint>()); }
            set => _dataPoints = value;
        }

        public StandardCompressorOutputSummary()
        {
        }
    }
}
