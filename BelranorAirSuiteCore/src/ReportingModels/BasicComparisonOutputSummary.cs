/*
 * Top level of a stored basic comparison result: the report name, maximum flow and power with
 * their interval steps, and one summary per compared compressor.
 */
using System;
using System.Collections.Generic;

namespace Belranor.AirSuite.Core.ReportingModels
{
    public class BasicComparisonOutputSummary : BaseEntity
    {
        private ICollection<BasicComparisonOutputCompressorSummary> _compressors;

        public Guid SimulatorBasicComparisonId { get; set; }

        public string ReportName { get; set; }
        public decimal MaxAcfm { get; set; }
        public decimal MaxPowerKilowatts { get; set; }
        public decimal AcfmInterval { get; set; }
        public decimal PowerInterval { get; set; }

        public virtual ICollection<BasicComparisonOutputCompressorSummary> Compressors
        {
            // A list is created on first read, so Compressors is never null and can be added to
            // directly.
            get { return _compressors ?? (_compressors = new List<BasicComparisonOutputCompressorSummary>()); }
            set => _compressors = value;
        }

        public BasicComparisonOutputSummary()
        {
        }
    }
}
