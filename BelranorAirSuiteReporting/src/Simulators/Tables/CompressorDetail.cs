/*
 * Holds one compressor's report row: identity, rated specs, pressures shared by the whole
 * comparison, and annual cost, all flattened into plain properties for a report table.
 */
using System;

namespace Belranor.AirSuite.Reporting.Simulators.Tables
{
    public class CompressorDetail
    {
        /// <summary>
        /// Carries the compressor's CompressorIndex, which also sets the row order.
        /// </summary>
        public int ColorIndex { get; set; }
        public Guid CompressorId { get; set; }
        public string Name { get; set; }
        public string Manufacturer { get; set; }
        public string Model { get; set; }
        public string Type { get; set; }
        /// <summary>
        /// True only when Type is exactly "Dryer".
        /// </summary>
        public bool IsDryer { get; set; }
        public string ControlType { get; set; }
        public string PowerUnit { get; set; }
        public decimal NominalHp { get; set; }
        public decimal RatedPackagePower { get; set; }
        public decimal RatedFullLoadFlow { get; set; }
        public decimal FullLoadOperatingPressure { get; set; }
        /// <summary>
        /// Rated package power per 100 units of full-load flow, rounded to two decimals.
        /// </summary>
        public decimal RatedEfficiency { get; set; }
        public decimal SystemVolume { get; set; }
        public decimal SystemPressure { get; set; }
        public string ControlCurveType { get; set; }
        public string CoolingType { get; set; }
        public int Stages { get; set; }
        public decimal MainMotorEfficiency { get; set; }
        public decimal AuxPower { get; set; }
        public decimal FanMotorEfficiency { get; set; }
        /// <summary>
        /// Zero when no output summary matches this compressor.
        /// </summary>
        public decimal RatedPowerAtZeroFlow { get; set; }
        public decimal UnloadPowerPercent { get; set; }
        public decimal LoadPressure { get; set; }
        public decimal UnLoadPressure { get; set; }
        /// <summary>
        /// Unload minus load pressure, so it is positive when unload is the higher pressure.
        /// </summary>
        public decimal LoadDelta { get; set; }
        public decimal BlowdownCycleTime { get; set; }
        /// <summary>
        /// Set to the time the row is built, not read from stored data.
        /// </summary>
        public DateTime CagiDataSheetDate { get; set; }
        public string Color { get; set; }
        public bool IncludeAnnualCost { get; set; }
        public decimal AnnualCost { get; set; }
        /// <summary>
        /// True when the summary's cost equals the unset marker, and AnnualCost then holds that
        /// same marker.
        /// </summary>
        public bool IsNotApplicableAnnualCost { get; set; }
    }
}
