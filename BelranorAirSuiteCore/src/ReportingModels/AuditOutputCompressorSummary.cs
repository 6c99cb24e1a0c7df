/*
 * Carries summary figures for one compressor in a project: yearly running hours, energy and cost,
 * averages of power, pressure, flow and efficiency, and design and rated site values. Every field
 * is a plain settable property with no logic, so callers fill it field by field.
 */
using System;

namespace Belranor.AirSuite.Core.ReportingModels
{
    public class AuditOutputCompressorSummary : BaseEntity
    {
        public Guid CompressorId { get; set; }
        public Guid ProjectId { get; set; }
        public string Name { get; set; }
        public decimal AnnualRunningHours { get; set; }
        public decimal RunTimePercent { get; set; }
        public decimal AnnualKiloWattHours { get; set; }
        public decimal AveragePower { get; set; }
        public decimal AveragePressure { get; set; }
        public decimal AverageFlow { get; set; }

        public decimal MaximumPower { get; set; }
        public decimal AnnualCost { get; set; }

        public decimal AverageEfficiency { get; set; }

        public decimal AveragePercentLoadedFlow { get; set; }
        public decimal AveragePercentLoadedPower { get; set; }

        public decimal DesignTemperature { get; set; }

        public decimal DesignInletPressure { get; set; }

        public decimal DesignInletHumidity { get; set; }

        public decimal RatedFlowAtSiteConditions { get; set; }

        public decimal RatedPowerAtSiteConditions { get; set; }

        public decimal RatedEfficiencyAtSiteConditions { get; set; }

        /// <summary>
        /// Kept as separate text, so DesignTemperature has to be read together with this unit.
        /// </summary>
        public string TemperatureUnit { get; set; }
    }
}
