/*
 * Top level of a stored control comparison result for a project and simulator: the report name,
 * maximum flow and power with their interval steps, and one summary per compared control.
 */
using System;
using System.Collections.Generic;

namespace Belranor.AirSuite.Core.ReportingModels
{
    public class ControlComparisonOutputSummary : BaseEntity
    {
        private ICollection<ControlComparisonOutputControlSummary> _controls;

        public Guid SimulatorControlsComparisonId { get; set; }

        public Guid SimulatorId { get; set; }

        public string ReportName { get; set; }
        public decimal MaxAcfm { get; set; }
        public decimal MaxPowerKilowatts { get; set; }
        public decimal AcfmInterval { get; set; }
        public decimal PowerInterval { get; set; }

        public virtual ICollection<ControlComparisonOutputControlSummary> Controls
        {
            // A list is created on first read, so Controls is never null and can be added to
            // directly.
            get { return _controls ?? (_controls = new List<ControlComparisonOutputControlSummary>()); }
            set => _controls = value;
        }

        public Guid ProjectId { get; set; }

        public ControlComparisonOutputSummary()
        {
        }
    }
}
