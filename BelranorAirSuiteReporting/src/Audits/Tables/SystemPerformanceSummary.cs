/*
 * Turns the newest stored system summary for a project into one row of display strings for a
 * report table. SystemPerformanceSummaries.Get parses the project id and picks the summary row
 * with the latest DateCreated. It formats the power, pressure, flow, cost and demand figures with
 * their units and returns them as a single-element list, which it also stores in Results. The
 * one-argument overload opens its own BelranorDataContext, while the two-argument overload uses
 * whatever context the caller passes.
 */
using Belranor.AirSuite.Repository.Data;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Belranor.AirSuite.Reporting.Audits.Tables
{
    /// <summary>
    /// Holds most measurements as preformatted text with units already attached, while run time,
    /// efficiency, dates and sample rate stay numeric.
    /// </summary>
    public class SystemPerformanceSummary
    {
        public Guid ProjectId { get; set; }
        public decimal PercentRunTime { get; set; }
        public decimal AnnualRunningHours { get; set; }
        public string TotalAnnualCost { get; set; }
        public string TotalAnnualKiloWattHours { get; set; }
        public string AveragePower { get; set; }
        public string RunningMinimumPower { get; set; }
        public string AbsoluteMinimumPower { get; set; }
        public string MaximumPower { get; set; }
        public string AveragePressure { get; set; }
        public string RunningMinimumPressure { get; set; }
        public string AbsoluteMinimumPressure { get; set; }
        public string MaximumPressure { get; set; }
        public string AverageFlow { get; set; }
        public string RunningMinimumFlow { get; set; }
        public string AbsoluteMinimumFlow { get; set; }
        public string MaximumFlow { get; set; }
        public decimal AverageEfficiency { get; set; }
        public DateTime LogStartDate { get; set; }
        public DateTime LogEndDate { get; set; }
        public int SampleRate { get; set; }
        public string MaximumDemand { get; set; }
        public DateTime MaximumDemandTime { get; set; }
        public string EnergyCost { get; set; }
        public string DemandCost { get; set; }

        /// <summary>
        /// Column captions, which Get always sets to Power, Pressure and Flow.
        /// </summary>
        public string PowerHeader { get; set; }
        public string PressureHeader { get; set; }
        public string FlowHeader { get; set; }
    }
    
    [DataObject]
    public class SystemPerformanceSummaries
    {
        /// <summary>
        /// Set by the two-argument Get to the list it returns, and null before any call.
        /// </summary>
        public IList<SystemPerformanceSummary> Results { get; set; }
        
        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select)]
        public IList<SystemPerformanceSummary> Get(string projectId)
        {
            var context = new BelranorDataContext();

            return Get(projectId, context);
        }

        public IList<SystemPerformanceSummary> Get(string projectId, BelranorDataContext context)
        {
            // new Guid throws FormatException when projectId is not GUID text.
            var id = new Guid(projectId);

            // When several summaries exist for a project, the one with the latest DateCreated
            // wins. FirstOrDefault yields null when there are none, and the next line then throws
            // NullReferenceException.
            var records = context.AuditOutputSystemSummaries.Where(x => x.ProjectId == id)
                .OrderByDescending(x => x.DateCreated).FirstOrDefault();

            var newList = new List<SystemPerformanceSummary>();

            // Only the exact text PSI is rewritten, becoming psig, and every other unit string is
            // shown as stored.
            var pressureUnit = records.PressureUnit == "PSI" ? records.PressureUnit.ToLower() + "g" : records.PressureUnit;

            // Power shows kW and HP, where HP comes from dividing kW by 0.746, so 74.6 formats as
            // "74.6 kW/ 100.0 HP". N1 and N0 round to one and zero decimals with the current
            // culture's group separators, so 1234.6 kWh shows as "1,235". MonetaryUnit is prefixed
            // with no space. The "0.##" format on DemandRate drops trailing zeros, turning 12.50
            // into 12.5. MaximumDemandTime uses the fixed pattern M/d/yy h:mm:ss tt.
            var summary = new SystemPerformanceSummary()
            {
                ProjectId = records.ProjectId,
                PercentRunTime = records.PercentRunTime,
                AnnualRunningHours = records.AnnualRunningHours,
                TotalAnnualCost = string.Format("Total Annual Cost = {0}{1:N0}", records.MonetaryUnit, records.TotalAnnualCost),
                TotalAnnualKiloWattHours = string.Format("Total Annual kWh {0:N0} kWh", records.TotalAnnualKiloWattHours),
                
                AveragePower = string.Format("{0:N1} kW/ {1:N1} HP",  records.AveragePower, records.AveragePower / .746m),
                RunningMinimumPower = string.Format("{0:N1} kW/ {1:N1} HP",  records.RunningMinimumPower, records.RunningMinimumPower / .746m),
                AbsoluteMinimumPower = string.Format("{0:N1} kW/ {1:N1} HP",  records.AbsoluteMinimumPower, records.AbsoluteMinimumPower / .746m),
                MaximumPower = string.Format("{0:N1} kW/ {1:N1} HP",  records.MaximumPower, records.MaximumPower / .746m),

                AveragePressure = string.Format("{0:N1} {1}", records.AveragePressure, pressureUnit),
                RunningMinimumPressure = string.Format("{0:N1} {1}", records.RunningMinimumPressure, pressureUnit),
                AbsoluteMinimumPressure = string.Format("{0:N1} {1}", records.AbsoluteMinimumPressure, pressureUnit),
                MaximumPressure = string.Format("{0:N1} {1}", records.MaximumPressure, pressureUnit),

                AverageFlow = string.Format("{0:N1} {1}", records.AverageFlow, records.FlowUnit),
                RunningMinimumFlow = string.Format("{0:N1} {1}", records.RunningMinimumFlow, records.FlowUnit),
                AbsoluteMinimumFlow = string.Format("{0:N1} {1}", records.AbsoluteMinimumFlow, records.FlowUnit),
                MaximumFlow = string.Format("{0:N1} {1}", records.MaximumFlow, records.FlowUnit),
                
                AverageEfficiency = records.AverageEfficiency,
                LogStartDate = records.LogStartDate,
                LogEndDate = records.LogEndDate,
                SampleRate = records.SampleRate,
                EnergyCost = $"Energy Cost @ {records.MonetaryUnit}{records.EnergyRate:N3} $/kWh {records.MonetaryUnit}{records.EnergyAnnualCost:N0}",
                DemandCost = $"Demand Cost @ {records.MonetaryUnit}{records.DemandRate:0.##} $/kW/month {records.MonetaryUnit}{records.DemandAnnualCost:N0}",
                MaximumDemand = string.Format("Peak kW {0:N1} @ {1:M/d/yy h:mm:ss tt}", records.MaximumDemand, records.MaximumDemandTime),

                PowerHeader = "Power",
                PressureHeader = "Pressure",
                FlowHeader = "Flow"
            };

            // The result always holds exactly this one summary.
            newList.Add(summary);

            // Results is assigned before returning, so it and the return value refer to the same
            // list.
            Results = newList;

            return newList;
        }
    }
}
