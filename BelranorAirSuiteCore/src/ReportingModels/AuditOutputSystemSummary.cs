/*
 * Flat reporting row for a project's audited system. Each measured quantity appears as average,
 * running minimum, absolute minimum and maximum values, alongside annual cost and energy totals
 * and the log window. Every value is stored together with a unit label.
 */
using System;

namespace Belranor.AirSuite.Core.ReportingModels
{
    /// <summary>
    /// The computed summary of an audited system, one per project: costs, power, pressure and flow
    /// figures, the logging period and the units the values are shown in.
    /// </summary>
    public class AuditOutputSystemSummary : BaseEntity
    {
        /// <summary>
        /// Links the row to its Project; nothing here enforces that there is one per project.
        /// </summary>
        public Guid ProjectId { get; set; }
        public int SamplesCollected { get; set; }
        public decimal EnergyRate { get; set; }
        public decimal DemandRate { get; set; }
        public decimal EnergyAnnualCost { get; set; }
        public decimal DemandAnnualCost { get; set; }
        public decimal TotalAnnualCost { get; set; }
        public decimal TotalAnnualKiloWattHours { get; set; }
        public decimal AnnualRunningHours { get; set; }
        public decimal AveragePower { get; set; }
        public decimal RunningMinimumPower { get; set; }
        public decimal AbsoluteMinimumPower { get; set; }
        public decimal MaximumPower { get; set; }
        public decimal AveragePressure { get; set; }
        public decimal RunningMinimumPressure { get; set; }
        public decimal AbsoluteMinimumPressure { get; set; }
        public decimal MaximumPressure { get; set; }
        public decimal AverageFlow { get; set; }
        public decimal RunningMinimumFlow { get; set; }
        public decimal AbsoluteMinimumFlow { get; set; }
        public decimal MaximumFlow { get; set; }
        public decimal AverageEfficiency { get; set; }
        public DateTime LogStartDate { get; set; }
        public DateTime LogEndDate { get; set; }
        public int SampleRate { get; set; }
        public decimal MaximumDemand { get; set; }
        /// <summary>
        /// Pairs with MaximumDemand as the moment the peak was recorded.
        /// </summary>
        public DateTime MaximumDemandTime { get; set; }
        public decimal PercentRunTime { get; set; }
        /// <summary>
        /// The unit fields are plain strings, not ids into Unit as UserUnitSettings uses. The row
        /// therefore keeps its own labels, independent of later changes to a user's unit settings.
        /// </summary>
        public string PowerUnit { get; set; }
        public string PressureUnit { get; set; }
        public string FlowUnit { get; set; }
        public string MonetaryUnit { get; set; }
        public string DistanceUnit { get; set; }
        public string TemperatureUnit { get; set; }
    }
}
