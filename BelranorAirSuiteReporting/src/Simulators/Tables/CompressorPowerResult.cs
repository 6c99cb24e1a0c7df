using System;

namespace Belranor.AirSuite.Reporting.Simulators.Tables
{
    /// <summary>
    /// One point of a control's power curve in a controls comparison: flow against package kW, with
    /// both as percentages of full load.
    /// </summary>
    public class CompressorPowerResult
    {
        /// <summary>
        /// The control's color index, which orders the curves.
        /// </summary>
        public int OrderNumber { get; set; }
        public string CompressorName { get; set; }
        public decimal Flow { get; set; }
        public decimal PowerValue { get; set; }
        public decimal PowerPercentagePoint { get; set; }
        public decimal FlowPercentagePoint { get; set; }
        /// <summary>
        /// The id of the control's output summary.
        /// </summary>
        public Guid SimulatorId { get; set; }
    }
}
