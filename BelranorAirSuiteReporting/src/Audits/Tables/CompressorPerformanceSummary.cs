/*
 * Builds the rows of preformatted display strings for a compressor performance report from a
 * project's stored audit output. Get loads the project with its compressors and their specs, the
 * per-compressor audit summaries keyed by compressor id, and the project's system summary. It then
 * emits one row per compressor and attaches ranges from CompressorPointsChunker. GetTotal builds a
 * single system row from summed specs, the system summary and the summed annual cost. Each
 * overload that takes only a project id creates its own data context and delegates to the overload
 * that takes one, which stores its list on Results or Totals before returning it.
 */
namespace Belranor.AirSuite.Reporting.Audits.Tables
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data.Entity;
    using System.Linq;
    using Core;
    using Core.AuditModels;
    using Repository.Data;
    using Belranor.AirSuite.Reporting.Audits.CompressorSummary;
    using Belranor.AirSuite.Reporting.Utility;

    /// <summary>
    /// One report row, with every value already formatted as text and its unit appended; members
    /// the builder does not assign stay null, as most do on the total row.
    /// </summary>
    public class CompressorPerformanceSummary
    {
        // Compressor
        public string CompressorKey { get; set; }
        public string CompressorName { get; set; }
        public string Manufacturer { get; set; }
        public string Model { get; set; }
        public string Type { get; set; }
        public string ControlType { get; set; }
        public string Stages { get; set; }
        public string NominalPower { get; set; }
        // CompressorSpecs
        public string MainMotorEfficiency { get; set; }
        public string FanAuxPower { get; set; }
        public string FanAuxEfficiency { get; set; }
        public string FullLoadFlow { get; set; }
        public string RatedPressure { get; set; }
        public string RatedPackagePower { get; set; }
        public string RatedEfficiency { get; set; }
        public string BlowDownTime { get; set; }
        public string RatedUnloadPower { get; set; }
        public string RatedUnloadPercent { get; set; }

        // AuditOutputCompressorSummary
        public string StandardRatedConditions { get; set; }
        public string RatedFlowAtSiteConditions { get; set; }
        public string RatedPowerAtSiteConditions { get; set; }
        public string RatedEfficiencyAtSiteConditions { get; set; }
        public string AverageFlow { get; set; }
        public string AveragePressure { get; set; }
        public string AveragePower { get; set; }
        public string MeasuredEfficiency { get; set; }
        public string AveragePercentLoadedFlow { get; set; }
        public string AveragePercentLoadedPower { get; set; }
        public string PercentRunTime { get; set; }
        public string MaximumPower { get; set; }
        public string AnnualRunningHours { get; set; }
        public string AnnualKiloWattHours { get; set; }
        public string AnnualEnergyCost { get; set; }

        /// <summary>
        /// Set only by Get, from CompressorPointsChunker; the total row leaves it null.
        /// </summary>
        public List<CompressorRange> CompressorRanges { get; set; }
    }

    /// <summary>
    /// These System.ComponentModel attributes expose the class and its Select methods to
    /// design-time data-source binding.
    /// </summary>
    [DataObject]
    public class CompressorPerformanceSummaries
    {
        [DataObjectMethod(DataObjectMethodType.Select)]
        public IList<CompressorPerformanceSummary> Get(string projectId)
        {
            // A fresh context is created per call and passed to the overload that does the query
            // work.
            var context = new BelranorDataContext();
            return Get(projectId, context);
        }

        public IList<CompressorPerformanceSummary> Get(string projectId, BelranorDataContext context)
        {
            // A null or malformed id throws here, before any query runs.
            var p = new Guid(projectId);
            // Include eager-loads the compressors and each one's specs, so the loop below can read
            // CompressorSpecs from the loaded graph; if no project matches, proj is null and the
            // loop's access throws.
            var proj = context.Projects.Include(x => x.AirAudit.Compressors.Select(c => c.CompressorSpecs)).FirstOrDefault(x => x.Id == p);
            // Keyed by compressor id, so two summaries for one compressor throw here, and a
            // compressor with no summary throws at the lookup in the loop.
            var summaries = context.AuditOutputCompressorSummaries.Where(x => x.ProjectId == p).ToDictionary(x => x.CompressorId, y => y);
            // First throws when the project has no system summary row.
            var systemSummary = context.AuditOutputSystemSummaries.First(x => x.ProjectId == p);

            var results = new List<CompressorPerformanceSummary>();
            // Rows come out in ascending Index order, not database order.
            foreach (var c in proj.AirAudit.Compressors.OrderBy(x => x.Index))
            {
                var summary = summaries[c.Id];
                // "0.#" keeps at most one decimal, so 12.34 gives "12.3" and 12 gives "12". Rated
                // efficiency is package kW per 100 ACFM: 75 kW over 350 ACFM times 100 gives
                // "21.4". kW is turned into HP by dividing by 0.746, so 74.6 kW shows "100 HP".
                // Run time and percent-loaded values are fractions scaled by 100, so 0.853 shows
                // "85.3%". An unset blow-down time becomes an empty string, and a negative
                // measured efficiency becomes "N/A". C0 formats the cost in the current culture's
                // currency with no decimals.
                var item = new CompressorPerformanceSummary
                {
                    CompressorKey = $"{c.Name} {c.Manufacturer} {c.ModelNumber} {c.NominalHp:N2} HP {c.ControlType}",
                    CompressorName = c.Name ?? "",
                    Manufacturer = c.Manufacturer ?? "",
                    Model = c.ModelNumber ?? "",
                    Type = c.Type ?? "",
                    ControlType = c.ControlType ?? "",
                    Stages = $"{c.Stages}",
                    NominalPower = $"{c.NominalHp:0.#} HP",
                    MainMotorEfficiency = $"{c.CompressorSpecs.MainMotorEfficiency:0.#}%",
                    FanAuxPower = $"{c.CompressorSpecs.AuxPower:0.#} HP",
                    FanAuxEfficiency = $"{c.CompressorSpecs.FanMotorEfficiency:0.#}%",
                    FullLoadFlow = $"{c.CompressorSpecs.RatedFullLoadCapacity:0.#} ACFM",
                    RatedPressure = $"{c.CompressorSpecs.RatedFullLoadPressure:0.#} Psig",
                    RatedPackagePower = $"{c.CompressorSpecs.RatedPackage:0.#} kW",
                    RatedEfficiency = $"{c.CompressorSpecs.RatedPackage / c.CompressorSpecs.RatedFullLoadCapacity * 100:0.#} kW/ 100 ACFM",
                    BlowDownTime = c.CompressorSpecs.BlowDownTime == DefaultDecimal.UnsetValue ? String.Empty : $"{c.CompressorSpecs.BlowDownTime:0.#} Seconds",
                    RatedUnloadPower = $"{c.CompressorSpecs.RatedUnloadPower:0.#} kW",
                    RatedUnloadPercent = $"{c.CompressorSpecs.RatedUnloadPercent:0.#}%",

                    StandardRatedConditions = $"{summary.DesignInletPressure:0.#} psia/ {summary.DesignTemperature:0.#} {summary.TemperatureUnit}/ {summary.DesignInletHumidity:0.#}% RH",
                    RatedFlowAtSiteConditions = $"{summary.RatedFlowAtSiteConditions:0.#} SCFM",
                    RatedPowerAtSiteConditions = $"{summary.RatedPowerAtSiteConditions:0.#} kW",
                    RatedEfficiencyAtSiteConditions = $"{summary.RatedEfficiencyAtSiteConditions:0.#} kW/ 100 SCFM",
                    PercentRunTime = $"{100 * summary.RunTimePercent:0.#}%",
                    MaximumPower = $"{summary.MaximumPower:N1} kW/ {summary.MaximumPower / 0.746M:N1} HP",

                    AverageFlow = $"{summary.AverageFlow:0.#} SCFM",
                    AveragePressure = $"{summary.AveragePressure:0.#} Psig",
                    AveragePower = $"{summary.AveragePower:0.#} kW / {summary.AveragePower / 0.746M:0.#} HP",
                    MeasuredEfficiency = summary.AverageEfficiency < 0 ? "N/A" : $"{summary.AverageEfficiency:0.#} kW/ 100 SCFM",
                    AveragePercentLoadedFlow = $"{summary.AveragePercentLoadedFlow * 100:0.#}%",
                    AveragePercentLoadedPower = $"{summary.AveragePercentLoadedPower * 100:0.#}%",
                    AnnualRunningHours = $"{summary.AnnualRunningHours:N0}",
                    AnnualKiloWattHours = $"{summary.AnnualKiloWattHours:N0} kWh",
                    AnnualEnergyCost = $"{summary.AnnualCost:C0}"
                };

                // The ranges are looked up by the summary's Name, the compressor id and the
                // project id, with the system summary passed along, then copied into a list.
                var chunker = new CompressorPointsChunker();
                var crinfo = chunker.GetCompressorRanges(summary.Name, c.Id, p, systemSummary);
                item.CompressorRanges = crinfo.ToList();

                results.Add(item);
            }

            // Each call replaces Results, so it holds only the latest project's rows.
            Results = results;
            return results;
        }

        /// <summary>
        /// Null until Get has run on this instance.
        /// </summary>
        public IList<CompressorPerformanceSummary> Results { get; set; }

        [DataObjectMethod(DataObjectMethodType.Select)]
        public IList<CompressorPerformanceSummary> GetTotal(string projectId)
        {
            var context = new BelranorDataContext();
            return GetTotal(projectId, context);
        }

        public IList<CompressorPerformanceSummary> GetTotal(string projectId, BelranorDataContext context)
        {
            var p = new Guid(projectId);
            // The specs are eager-loaded again because the total sums them across every
            // compressor.
            var proj = context.Projects.Include(x => x.AirAudit.Compressors.Select(c => c.CompressorSpecs)).FirstOrDefault(x => x.Id == p);
            
            // The system cost is the sum of each compressor summary's AnnualCost, not a value read
            // from the system summary.
            var annualCost = context.AuditOutputCompressorSummaries.Where(x => x.ProjectId == p).Sum(x => x.AnnualCost);
            var systemSummary = context.AuditOutputSystemSummaries.First(x => x.ProjectId == p);

            var results = new List<CompressorPerformanceSummary>();
            // Specs 75 + 100 kW over 350 + 500 ACFM give 175 / 850 × 100 ≈ 20.6. Unlike the
            // per-compressor rows, this RatedEfficiency carries no unit text. System efficiency is
            // shown as "N/A" only when it equals the unset sentinel, not when it is negative. Run
            // time comes from the system summary's PercentRunTime fraction.
            var total = new CompressorPerformanceSummary
            {
                CompressorKey = "Total (System)",
                FullLoadFlow = $"{proj.AirAudit.Compressors.Sum(x => x.CompressorSpecs.RatedFullLoadCapacity):0.#} ACFM",
                RatedPressure = "N/A",
                RatedPackagePower = $"{proj.AirAudit.Compressors.Sum(x => x.CompressorSpecs.RatedPackage):0.#} kW",
                RatedEfficiency = $"{proj.AirAudit.Compressors.Sum(x => x.CompressorSpecs.RatedPackage) / proj.AirAudit.Compressors.Sum(x => x.CompressorSpecs.RatedFullLoadCapacity) * 100:0.#}",
                PercentRunTime = $"{100 * systemSummary.PercentRunTime:0.#}%",
                AverageFlow = $"{systemSummary.AverageFlow:0.#} SCFM",
                AveragePressure = $"{systemSummary.AveragePressure:0.#} Psig",
                AveragePower = $"{systemSummary.AveragePower:0.#} kW /           {systemSummary.AveragePower / 0.746M:0.#} HP",
                MeasuredEfficiency = systemSummary.AverageEfficiency == DefaultDecimal.UnsetValue ? "N/A" : $"{systemSummary.AverageEfficiency:0.#} kW/         100 SCFM",
                AnnualEnergyCost = $"{annualCost:C0}"
            };
            // The list always holds exactly this one row.
            results.Add(total);

            // Each call replaces Totals with the newest single-row list.
            Totals = results;
            return results;
        }

        /// <summary>
        /// Null until GetTotal has run on this instance.
        /// </summary>
        public IList<CompressorPerformanceSummary> Totals { get; set; }
    }
}
