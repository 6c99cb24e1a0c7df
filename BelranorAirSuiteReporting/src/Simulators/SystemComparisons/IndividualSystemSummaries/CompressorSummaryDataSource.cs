/*
 * Holds the display-ready rows for a compressor summary report: up to five compressor
 * descriptions, each with formatted ratings and rounded annual costs, plus per-shift rows that
 * show each compressor's capacity and cost in that shift. A ShiftCompressorSummary starts with
 * five hidden cost slots. SetCompressor fills one slot by index, makes it visible and adds its
 * rounded cost to the shift total. The numbered Compressor1 to Compressor5 properties read fixed
 * slots, so a report layout can bind to flat property names. Costs are rounded to whole units
 * before they are stored or summed, so displayed totals match the displayed parts.
 */
using System;
using System.Collections.Generic;
using Belranor.AirSuite.Core.SimulatorModels.SystemComparisons;
using Belranor.AirSuite.Repository.Data;

namespace Belranor.AirSuite.Reporting.Simulators.SystemComparisons.IndividualSystemSummaries
{
    /// <summary>
    /// One compressor's cell within a shift row; it starts hidden, with empty capacity and zero
    /// cost, until SetCompressor fills it.
    /// </summary>
    public class CompressorCostCapacity
    {
        public CompressorCostCapacity()
        {
            IsVisible = false;
            Capacity = string.Empty;
            Cost = 0;
        }

        public string Capacity { get; set; }
        public decimal Cost { get; set; }
        public bool IsVisible { get; set; }
    }

    public class CompressorSummariesOutput
    {
        /// <summary>
        /// Fills all five slots with hidden placeholder summaries, so bindings to any slot never
        /// meet null; TotalSummary and Shifts are not set here and stay null until assigned.
        /// </summary>
        public CompressorSummariesOutput()
        {
            Compressor1 = new CompressorSummary();
            Compressor2 = new CompressorSummary();
            Compressor3 = new CompressorSummary();
            Compressor4 = new CompressorSummary();
            Compressor5 = new CompressorSummary();
        }
        public CompressorSummary Compressor1 { get; set; }
        public CompressorSummary Compressor2 { get; set; }
        public CompressorSummary Compressor3 { get; set; }
        public CompressorSummary Compressor4 { get; set; }
        public CompressorSummary Compressor5 { get; set; }
        public CompressorSummary TotalSummary { get; set; }
        public int CompressorCount { get; set; }
        public string SummaryHeader { get; set; }
        public string CapacityHeader { get; set; }
        public IList<ShiftCompressorSummary> Shifts { get; set; }

    }

    public class ShiftCompressorSummary
    {
        public ShiftCompressorSummary(string name, int shiftIndex, string flow, string hours)
        {
            Name = name;
            ShiftIndex = shiftIndex;
            Flow = flow;
            Hours = hours;
            IsVisible = true;
            TotalShiftCost = 0;
            // Exactly five slots, matching indexes 0 to 4 as read by the Compressor1 to
            // Compressor5 properties below; each stays hidden until SetCompressor targets it.
            CostCapacities = new List<CompressorCostCapacity>
            {
                new CompressorCostCapacity(),
                new CompressorCostCapacity(),
                new CompressorCostCapacity(),
                new CompressorCostCapacity(),
                new CompressorCostCapacity()
            };
        }

        public IList<CompressorCostCapacity> CostCapacities { get; }
        public string Name { get; set; }
        public int ShiftIndex { get; }
        public string Flow { get; set; }
        public string Hours { get; set; }
        public bool IsVisible { get; set; }

        /// <summary>
        /// Fixed-index views over CostCapacities for flat report binding; slot 0 is compressor 1
        /// and slot 4 is compressor 5.
        /// </summary>
        public string Compressor1Capacity => CostCapacities[0].Capacity;
        public decimal Compressor1Cost => CostCapacities[0].Cost;
        public bool Compressor1IsVisible => CostCapacities[0].IsVisible;

        public string Compressor2Capacity => CostCapacities[1].Capacity;
        public decimal Compressor2Cost => CostCapacities[1].Cost;
        public bool Compressor2IsVisible => CostCapacities[1].IsVisible;

        public string Compressor3Capacity => CostCapacities[2].Capacity;
        public decimal Compressor3Cost => CostCapacities[2].Cost;
        public bool Compressor3IsVisible => CostCapacities[2].IsVisible;

        public string Compressor4Capacity => CostCapacities[3].Capacity;
        public decimal Compressor4Cost => CostCapacities[3].Cost;
        public bool Compressor4IsVisible => CostCapacities[3].IsVisible;

        public string Compressor5Capacity => CostCapacities[4].Capacity;
        public decimal Compressor5Cost => CostCapacities[4].Cost;
        public bool Compressor5IsVisible => CostCapacities[4].IsVisible;

        public decimal TotalShiftCost { get; set; }

        /// <summary>
        /// compressorIndex must be 0 to 4, otherwise the list indexer throws
        /// ArgumentOutOfRangeException. TotalShiftCost is a running sum of each call's rounded
        /// cost, so it equals the sum of the slot costs only when each index is set once.
        /// </summary>
        public void SetCompressor(int compressorIndex, decimal capacity, decimal cost, decimal runTimePercent, bool isUsingAuditData)
        {
            // Midpoints round away from zero, so 1234.5 becomes 1235 rather than the banker's
            // result of 1234.
            var roundedCost = Math.Round(cost, 0, MidpointRounding.AwayFromZero);

            var compressor = CostCapacities[compressorIndex];


            // The p1 format multiplies by 100, so capacity is expected as a fraction: 0.853 shows
            // as 85.3 percent. With audit data, the run-time fraction is appended after a slash in
            // the same way.
            compressor.Capacity = isUsingAuditData ? $"{capacity:p1} / {runTimePercent:p1}" : $"{capacity:p1}";
            compressor.Cost = roundedCost;
            compressor.IsVisible = true;

            TotalShiftCost += roundedCost;
        }
    }


    public class CompressorSummary
    {
        /// <summary>
        /// Placeholder for an unused compressor slot; it stays hidden and its values are left
        /// unset.
        /// </summary>
        public CompressorSummary()
        {
            IsVisible = false;
        }
        public CompressorSummary(string name, string manufacturer, string model, decimal nominalPower, string controlType, decimal ratedFullLoadFlow, decimal fullLoadPackagePower, decimal annualMaintenanceCost, decimal otherAnnualCost, decimal energyCost)
        {
            Name = name;
            Manufacturer = manufacturer;
            Model = model;
            // Ratings become text with units; N0 drops decimals and adds grouping, so 1500 shows
            // as 1,500 HP under an English culture.
            NominalPower = $"{nominalPower:N0} HP";
            ControlType = controlType;
            // Each cost is rounded before the total is formed, so 100.5 + 200.4 + 300.5 becomes
            // 101 + 200 + 301 = 602, which matches the shown parts.
            AnnualMaintenanceCost = Math.Round(annualMaintenanceCost, 0, MidpointRounding.AwayFromZero);
            OtherAnnualCost = Math.Round(otherAnnualCost, 0, MidpointRounding.AwayFromZero);
            EnergyCost = Math.Round(energyCost, 0, MidpointRounding.AwayFromZero);
            TotalAnnualCost = AnnualMaintenanceCost + OtherAnnualCost + EnergyCost;
            RatedFullLoadFlow = $"{ratedFullLoadFlow:N0} ACFM";
            FullLoadPackagePower = $"{fullLoadPackagePower:N1} kW";
            IsVisible = true;
        }

        public string Name { get; set; }
        public string Manufacturer { get; set; }
        public string Model { get; set; }
        public string NominalPower { get; set; }
        public string ControlType { get; set; }
        public decimal AnnualMaintenanceCost { get; }
        public decimal OtherAnnualCost { get; }
        public decimal EnergyCost { get; }
        public decimal TotalAnnualCost { get; }
        public string RatedFullLoadFlow { get; set; }
        public string FullLoadPackagePower { get; set; }
        public bool IsVisible { get; set; }
    }
}
