/*
 * Builds a text log of one project's system comparison results and writes it to a new timestamped
 * file under the common application data folder. LogSystemComparisonAsync takes the simulator
 * whose SimulatorTypeId is 3. It gathers each of its systems' report data from a single
 * BelranorDataContext into LoggedSystemOutput records. It then calls the private helpers in a
 * fixed order: the base system's details, the other systems' details by Index, comparison rows for
 * every system, and finally every range performance point. Each helper appends "label|value" lines
 * to the shared _logBuilder field, which only LogSystemComparisonAsync creates, so the helpers
 * depend on that method having run first.
 */
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Core.Simulators.SystemComparisons.Output;
using Belranor.AirSuite.Repository.Data;
using Belranor.AirSuite.Reporting.Simulators.SystemComparisons.IndividualSystemSummaries;
using Belranor.AirSuite.Reporting.Simulators.SystemComparisons.ReportingSources;
using Belranor.AirSuite.Reporting.Simulators.SystemComparisons.SystemRangeReports;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Logging
{
    /// <summary>
    /// Keeps no data between calls apart from the builder, which each call of
    /// LogSystemComparisonAsync replaces.
    /// </summary>
    public class SystemsLogger : ISystemsLogger
    {
        /// <summary>
        /// Set to a new builder at the start of every LogSystemComparisonAsync call and filled by
        /// the private Log methods; it stays null until that method has run once.
        /// </summary>
        private StringBuilder _logBuilder;

        /// <summary>
        /// Nothing in this method is awaited, so all querying, formatting and file writing run on
        /// the caller's thread before the returned task completes.
        /// </summary>
        public async Task LogSystemComparisonAsync(Project project)
        {
            // Replacing the builder here keeps lines from an earlier call out of this call's file.
            _logBuilder = new StringBuilder();
            // First throws InvalidOperationException when the project has no simulator with
            // SimulatorTypeId 3; if several match, only the first one's comparison is logged.
            var systemComparison = project.Simulators.First(x => x.SimulatorTypeId == 3).SystemComparison;
            var loggedSystemOutputs = new List<LoggedSystemOutput>();

            // Every reporting helper below takes this context, so all lookups and all in-memory
            // logging happen inside the using block, and the context is disposed before the file
            // is written.
            using (var dataModel = new BelranorDataContext())
            {
                var outputModels = SystemComparisonOutputSystems.GetOutputs(dataModel, project.Id, out int setSize);
                var rangePerfomanceSummaries = SystemRangePerfomanceSummaries.GetOutputs(dataModel, project.Id);
                // ToList loads the project's points once, so the per-system filter in the loop
                // runs in memory and the same full list can be logged at the end.
                var rangePerformancePoints = dataModel.SystemRangePerformancePoints.Where(x => x.ProjectId == project.Id).ToList();

                // Builds one LoggedSystemOutput per system, in the order the Systems collection
                // yields them.
                foreach (var system in systemComparison.Systems)
                {
                    var loggedOutput = new LoggedSystemOutput();
                    // Single throws unless exactly one output row matches the system id, so every
                    // system in the comparison needs exactly one output row and, on the next line,
                    // exactly one range summary.
                    var outputModel = outputModels.Single(x => x.SystemId == system.Id);
                    var rangePerformanceSummary = rangePerfomanceSummaries.Single(x => x.SystemId == system.Id);
                    // Unlike the Single lookups, this Where never throws; a system with no points
                    // just gets an empty list.
                    var rangePerformancePoint = rangePerformancePoints.Where(x => x.SystemId == system.Id).ToList();
                    // The life cycle helper returns its comparisons and also fills baseOutputs and
                    // lifeCycleYears through out parameters; all three are stored on the record
                    // below.
                    var lifeCycleCostComparisons = IndividualLifeCycleCostComparisons.LifeCycleCostComparisons(dataModel, system.Id, out List<LifeCycleCostComparison> baseOutputs, out int lifeCycleYears);
                    // GetDetails returns a sequence, and Single requires it to hold exactly one
                    // detail row for the system.
                    var systemDetail = SystemDetails.GetDetails(dataModel, system.Id).Single();
                    var returnOnInvestments = ReturnOnInvestments.GetReturnOnInvestments(system.Id, dataModel);
                    var compressorSummaries = CompressorSummaries.GetCompressorSummaries(dataModel, system.Id);

                    // The record only gathers the values fetched above, so the order of these
                    // assignments does not matter.
                    loggedOutput.SystemComparisonOutputSystem = outputModel;
                    loggedOutput.SystemRangePerfomanceSummary = rangePerformanceSummary;
                    loggedOutput.SystemRangePerformancePoints = rangePerformancePoint;
                    loggedOutput.LifeCycleCostComparisons = lifeCycleCostComparisons;
                    loggedOutput.BaseOutputs = baseOutputs;
                    loggedOutput.LifeCycleYears = lifeCycleYears;
                    loggedOutput.SystemDetail = systemDetail;
                    loggedOutput.ReturnOnInvestments = returnOnInvestments;
                    loggedOutput.CompressorSummaries = compressorSummaries;
                    loggedOutput.System = system;

                    loggedSystemOutputs.Add(loggedOutput);
                }

                // The base system is always written first, whatever its Index; First throws when
                // no system is marked as base, and if several are marked, only the first is logged
                // here, while the filter on the next line skips the rest.
                LogSystem(loggedSystemOutputs.First(x => x.System.IsBaseSystem));
                // OrderBy is stable and sorts ascending, so non-base systems with Index values 2,
                // 1 and 1 are written as the two Index 1 systems in their list order, then the
                // Index 2 system.
                foreach (var loggedOutput in loggedSystemOutputs.Where(x => !x.System.IsBaseSystem).OrderBy(x => x.System.Index))
                {
                    LogSystem(loggedOutput);
                }
                // Comparison rows follow the Systems collection order rather than base first; the
                // helper takes its base-system prefix from the output row's own IsBaseSystem flag.
                foreach (var loggedOutput in loggedSystemOutputs)
                {
                    LogSystemComparisonOutputSystem(loggedOutput.SystemComparisonOutputSystem);
                }
                // Logs every point loaded for the project, including any whose SystemId matches no
                // system in the comparison, in the order the query returned them.
                foreach (var pointModel in rangePerformancePoints)
                {
                    LogSystemRangePerformancePoint(pointModel);
                }
            }

            // The folder is built from the common application data folder, the ProgramDataLocation
            // app setting and "Logging"; if that setting is missing, the null segment makes
            // Path.Combine throw ArgumentNullException.
            var logDirectory = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                ConfigurationManager.AppSettings["ProgramDataLocation"],
                "Logging"
            );

            // CreateDirectory also creates any missing intermediate folders, such as the
            // ProgramDataLocation folder itself.
            if (!Directory.Exists(logDirectory))
            {
                Directory.CreateDirectory(logDirectory);
            }

            // The name stamp is two-digit year, month, day, 12-hour hour, minutes, seconds and
            // hundredths of a second; for example, 13:05:09.42 gives the time part "0105094"
            // followed by "2", since hh turns hour 13 into "01".
            var fileName = $"System Comparison {DateTime.Now:yyMMddhhmmssff}.txt";
            // This StreamWriter constructor creates the file or overwrites an existing one of the
            // same name, and writes UTF-8 by default.
            using (var writer = new StreamWriter(Path.Combine(logDirectory, fileName)))
            {
                // WriteLine(object) writes the builder's ToString text and then adds one more line
                // terminator after the builder's own final newline.
                writer.WriteLine(_logBuilder);
            }
        }

        /// <summary>
        /// Writes two lines per point, one for flow and one for power, both keyed by SortIndex and
        /// system name; n2 applies the current culture with group separators and two decimals, so
        /// 1234.5 becomes "1,234.50" under en-US.
        /// </summary>
        private void LogSystemRangePerformancePoint(SystemRangePerformancePoint point)
        {
            _logBuilder.AppendLine($"Range Performance Point {point.SortIndex} {point.SystemName} Flow|{point.Flow:n2}");
            _logBuilder.AppendLine($"Range Performance Point {point.SortIndex} {point.SystemName} Power|{point.PowerValue:n2}");
        }

        /// <summary>
        /// Because the template adds a space after the prefix, base rows start with "Base System"
        /// followed by two spaces and then "Comparison Detail", while other rows start with a
        /// single space before "Comparison Detail"; anything that parses these labels has to expect
        /// that.
        /// </summary>
        private void LogSystemComparisonOutputSystem(SystemComparisonOutputSystem system)
        {
            var systemLevel = system.IsBaseSystem ? "Base System " : string.Empty;

            _logBuilder.AppendLine($"{systemLevel} Comparison Detail System Name|{system.SystemName}");
            // Total flow and nominal power use default formatting, so their precision is whatever
            // the property type's ToString gives under the current culture.
            _logBuilder.AppendLine($"{systemLevel} Comparison Detail Total Flow|{system.TotalFlow}");
            _logBuilder.AppendLine($"{systemLevel} Comparison Detail Nominal Power|{system.NominalPower}");
            _logBuilder.AppendLine($"{systemLevel} Comparison Detail Rated Package Power|{system.RatedPackagePower:n2}");
            _logBuilder.AppendLine($"{systemLevel} Comparison Detail Rated Full Load Efficiency|{system.RatedFullLoadEfficiency:n2}");
            _logBuilder.AppendLine($"{systemLevel} Comparison Detail Average Estimated Efficiency|{system.AverageEstimatedEfficiency:n2}");
            // The c0 format shows a currency value rounded to whole units with the current
            // culture's symbol, so 1234.56 prints as "$1,235" under en-US.
            _logBuilder.AppendLine($"{systemLevel} Comparison Detail Energy Cost|{system.EnergyCost:c0}");
            _logBuilder.AppendLine($"{systemLevel} Comparison Detail Maintenance Cost|{system.MaintenanceCost:c0}");
            _logBuilder.AppendLine($"{systemLevel} Comparison Detail Other Annual Cost|{system.OtherAnnualCost:c0}");
            _logBuilder.AppendLine($"{systemLevel} Comparison Detail One Time Cost|{system.OneTimeCost:c0}");
            _logBuilder.AppendLine($"{systemLevel} Comparison Detail Total Lifecycle Cost|{system.TotalLifecycleCost:c0}");
            _logBuilder.AppendLine($"{systemLevel} Comparison Detail Simple Payback|{system.SimplePayback:c0}");
            _logBuilder.AppendLine($"{systemLevel} Comparison Detail Annual Savings|{system.AnnualSavings:c0}");
        }

        /// <summary>
        /// Writes one system's detail block, then up to five compressor blocks, then per-shift
        /// rows, then the compressor cost totals; this prefix has its trailing space built in, so
        /// base labels read "Base System Details ...".
        /// </summary>
        private void LogSystem(LoggedSystemOutput systemOutput)
        {
            var systemLevel = systemOutput.System.IsBaseSystem ? "Base System " : string.Empty;

            _logBuilder.AppendLine($"{systemLevel}Details Project Name|{systemOutput.SystemDetail.ProjectName}");
            _logBuilder.AppendLine($"{systemLevel}Details System Name|{systemOutput.SystemDetail.SystemName}");
            _logBuilder.AppendLine($"{systemLevel}Details System Description|{systemOutput.SystemDetail.SystemDescription}");
            _logBuilder.AppendLine($"{systemLevel}Details Distributor Name|{systemOutput.SystemDetail.PerformedByCompany}");
            _logBuilder.AppendLine($"{systemLevel}Details Audit Performed By|{systemOutput.SystemDetail.PerformedByCustomer}");
            _logBuilder.AppendLine($"{systemLevel}Details Site Temperature|{systemOutput.SystemDetail.SiteTemperature}");
            _logBuilder.AppendLine($"{systemLevel}Details Site Relative Humidity|{systemOutput.SystemDetail.SiteRelativeHumidity}");
            _logBuilder.AppendLine($"{systemLevel}Details Site Elevation|{systemOutput.SystemDetail.SiteElevation}");
            _logBuilder.AppendLine($"{systemLevel}Details Utility Name|{systemOutput.SystemDetail.UtilityCompanyName}");
            _logBuilder.AppendLine($"{systemLevel}Details Energy Rate|{systemOutput.SystemDetail.EnergyRate}");
            _logBuilder.AppendLine($"{systemLevel}Details Demand Charge|{systemOutput.SystemDetail.DemandCharge}");
            _logBuilder.AppendLine($"{systemLevel}Details Annual Operating Hours|{systemOutput.SystemDetail.AnnualOperatingHours}");
            // n0 rounds to a whole number with group separators, so 152345.6 kWh prints as
            // "152,346" under en-US.
            _logBuilder.AppendLine($"{systemLevel}Details Annual kWh|{systemOutput.SystemDetail.AnnualKiloWattHours:n0}");
            _logBuilder.AppendLine($"{systemLevel}Details Peak Demand|{systemOutput.SystemDetail.PeakDemand:n2}");
            _logBuilder.AppendLine($"{systemLevel}Details Equipment Cost|{systemOutput.SystemDetail.EquipmentCost:c0}");
            _logBuilder.AppendLine($"{systemLevel}Details Installation Cost|{systemOutput.SystemDetail.InstallationCost:c0}");
            _logBuilder.AppendLine($"{systemLevel}Details Storage Volume|{systemOutput.SystemDetail.StorageVolume}");
            _logBuilder.AppendLine($"{systemLevel}Details Average Pressure|{systemOutput.SystemDetail.AveragePressure:n2}");
            _logBuilder.AppendLine($"{systemLevel}Details Sequencing Method|{systemOutput.SystemDetail.SequenceMode}");
            _logBuilder.AppendLine($"{systemLevel}Details Simulation Type|{systemOutput.SystemDetail.SimulationType}");

            // These checks cascade, so CompressorCount 3 writes the blocks for compressors 1 to 3
            // and skips 4 and 5; a count of 0 writes none, a count above 5 still writes only five,
            // and the properties of skipped compressors are never read.
            if (systemOutput.CompressorSummaries.CompressorCount >= 1)
            {
                _logBuilder.AppendLine($"{systemLevel}Compressor Summary Compressor 1 Name|{systemOutput.CompressorSummaries.Compressor1.Name}");
                _logBuilder.AppendLine($"{systemLevel}Compressor Summary Compressor 1 Manufacturer|{systemOutput.CompressorSummaries.Compressor1.Manufacturer}");
                _logBuilder.AppendLine($"{systemLevel}Compressor Summary Compressor 1 Model|{systemOutput.CompressorSummaries.Compressor1.Model}");
                _logBuilder.AppendLine($"{systemLevel}Compressor Summary Compressor 1 Nominal Power|{systemOutput.CompressorSummaries.Compressor1.NominalPower}");
                _logBuilder.AppendLine($"{systemLevel}Compressor Summary Compressor 1 Control Type|{systemOutput.CompressorSummaries.Compressor1.ControlType}");
                _logBuilder.AppendLine($"{systemLevel}Compressor Summary Compressor 1 Rated Full Load Flow|{systemOutput.CompressorSummaries.Compressor1.RatedFullLoadFlow}");
                _logBuilder.AppendLine($"{systemLevel}Compressor Summary Compressor 1 Full Load Package Power|{systemOutput.CompressorSummaries.Compressor1.FullLoadPackagePower}");
                _logBuilder.AppendLine($"{systemLevel}Compressor Summary Compressor 1 Total Energy Cost|{systemOutput.CompressorSummaries.Compressor1.EnergyCost:C0}");
                _logBuilder.AppendLine($"{systemLevel}Compressor Summary Compressor 1 Annual Maintenance Cost|{systemOutput.CompressorSummaries.Compressor1.AnnualMaintenanceCost:C0}");
                _logBuilder.AppendLine($"{systemLevel}Compressor Summary Compressor 1 Annual Other Cost|{systemOutput.CompressorSummaries.Compressor1.OtherAnnualCost:C0}");
                _logBuilder.AppendLine($"{systemLevel}Compressor Summary Compressor 1 Total Annual Cost|{systemOutput.CompressorSummaries.Compressor1.TotalAnnualCost:C0}");
            }
            
            if (systemOutput.CompressorSummaries.CompressorCount >= 2)
            {
                _logBuilder.AppendLine($"{systemLevel}Compressor Summary Compressor 2 Name|{systemOutput.CompressorSummaries.Compressor2.Name}");
                _logBuilder.AppendLine($"{systemLevel}Compressor Summary Compressor 2 Manufacturer|{systemOutput.CompressorSummaries.Compressor2.Manufacturer}");
                _logBuilder.AppendLine($"{systemLevel}Compressor Summary Compressor 2 Model|{systemOutput.CompressorSummaries.Compressor2.Model}");
                _logBuilder.AppendLine($"{systemLevel}Compressor Summary Compressor 2 Nominal Power|{systemOutput.CompressorSummaries.Compressor2.NominalPower}");
                _logBuilder.AppendLine($"{systemLevel}Compressor Summary Compressor 2 Control Type|{systemOutput.CompressorSummaries.Compressor2.ControlType}");
                _logBuilder.AppendLine($"{systemLevel}Compressor Summary Compressor 2 Rated Full Load Flow|{systemOutput.CompressorSummaries.Compressor2.RatedFullLoadFlow}");
                _logBuilder.AppendLine($"{systemLevel}Compressor Summary Compressor 2 Full Load Package Power|{systemOutput.CompressorSummaries.Compressor2.FullLoadPackagePower}");
                _logBuilder.AppendLine($"{systemLevel}Compressor Summary Compressor 2 Total Energy Cost|{systemOutput.CompressorSummaries.Compressor2.EnergyCost:C0}");
                _logBuilder.AppendLine($"{systemLevel}Compressor Summary Compressor 2 Annual Maintenance Cost|{systemOutput.CompressorSummaries.Compressor2.AnnualMaintenanceCost:C0}");
                _logBuilder.AppendLine($"{systemLevel}Compressor Summary Compressor 2 Annual Other Cost|{systemOutput.CompressorSummaries.Compressor2.OtherAnnualCost:C0}");
                _logBuilder.AppendLine($"{systemLevel}Compressor Summary Compressor 2 Total Annual Cost|{systemOutput.CompressorSummaries.Compressor2.TotalAnnualCost:C0}");
            }

            if (systemOutput.CompressorSummaries.CompressorCount >= 3)
            {
                _logBuilder.AppendLine($"{systemLevel}Compressor Summary Compressor 3 Name|{systemOutput.CompressorSummaries.Compressor3.Name}");
                _logBuilder.AppendLine($"{systemLevel}Compressor Summary Compressor 3 Manufacturer|{systemOutput.CompressorSummaries.Compressor3.Manufacturer}");
                _logBuilder.AppendLine($"{systemLevel}Compressor Summary Compressor 3 Model|{systemOutput.CompressorSummaries.Compressor3.Model}");
                _logBuilder.AppendLine($"{systemLevel}Compressor Summary Compressor 3 Nominal Power|{systemOutput.CompressorSummaries.Compressor3.NominalPower}");
                _logBuilder.AppendLine($"{systemLevel}Compressor Summary Compressor 3 Control Type|{systemOutput.CompressorSummaries.Compressor3.ControlType}");
                _logBuilder.AppendLine($"{systemLevel}Compressor Summary Compressor 3 Rated Full Load Flow|{systemOutput.CompressorSummaries.Compressor3.RatedFullLoadFlow}");
                _logBuilder.AppendLine($"{systemLevel}Compressor Summary Compressor 3 Full Load Package Power|{systemOutput.CompressorSummaries.Compressor3.FullLoadPackagePower}");
                _logBuilder.AppendLine($"{systemLevel}Compressor Summary Compressor 3 Total Energy Cost|{systemOutput.CompressorSummaries.Compressor3.EnergyCost:C0}");
                _logBuilder.AppendLine($"{systemLevel}Compressor Summary Compressor 3 Annual Maintenance Cost|{systemOutput.CompressorSummaries.Compressor3.AnnualMaintenanceCost:C0}");
                _logBuilder.AppendLine($"{systemLevel}Compressor Summary Compressor 3 Annual Other Cost|{systemOutput.CompressorSummaries.Compressor3.OtherAnnualCost:C0}");
                _logBuilder.AppendLine($"{systemLevel}Compressor Summary Compressor 3 Total Annual Cost|{systemOutput.CompressorSummaries.Compressor3.TotalAnnualCost:C0}");
            }

            if (systemOutput.CompressorSummaries.CompressorCount >= 4)
            {
                _logBuilder.AppendLine($"{systemLevel}Compressor Summary Compressor 4 Name|{systemOutput.CompressorSummaries.Compressor4.Name}");
                _logBuilder.AppendLine($"{systemLevel}Compressor Summary Compressor 4 Manufacturer|{systemOutput.CompressorSummaries.Compressor4.Manufacturer}");
                _logBuilder.AppendLine($"{systemLevel}Compressor Summary Compressor 4 Model|{systemOutput.CompressorSummaries.Compressor4.Model}");
                _logBuilder.AppendLine($"{systemLevel}Compressor Summary Compressor 4 Nominal Power|{systemOutput.CompressorSummaries.Compressor4.NominalPower}");
                _logBuilder.AppendLine($"{systemLevel}Compressor Summary Compressor 4 Control Type|{systemOutput.CompressorSummaries.Compressor4.ControlType}");
                _logBuilder.AppendLine($"{systemLevel}Compressor Summary Compressor 4 Rated Full Load Flow|{systemOutput.CompressorSummaries.Compressor4.RatedFullLoadFlow}");
                _logBuilder.AppendLine($"{systemLevel}Compressor Summary Compressor 4 Full Load Package Power|{systemOutput.CompressorSummaries.Compressor4.FullLoadPackagePower}");
                _logBuilder.AppendLine($"{systemLevel}Compressor Summary Compressor 4 Total Energy Cost|{systemOutput.CompressorSummaries.Compressor4.EnergyCost:C0}");
                _logBuilder.AppendLine($"{systemLevel}Compressor Summary Compressor 4 Annual Maintenance Cost|{systemOutput.CompressorSummaries.Compressor4.AnnualMaintenanceCost:C0}");
                _logBuilder.AppendLine($"{systemLevel}Compressor Summary Compressor 4 Annual Other Cost|{systemOutput.CompressorSummaries.Compressor4.OtherAnnualCost:C0}");
                _logBuilder.AppendLine($"{systemLevel}Compressor Summary Compressor 4 Total Annual Cost|{systemOutput.CompressorSummaries.Compressor4.TotalAnnualCost:C0}");
            }

            if (systemOutput.CompressorSummaries.CompressorCount >= 5)
            {
                _logBuilder.AppendLine($"{systemLevel}Compressor Summary Compressor 5 Name|{systemOutput.CompressorSummaries.Compressor5.Name}");
                _logBuilder.AppendLine($"{systemLevel}Compressor Summary Compressor 5 Manufacturer|{systemOutput.CompressorSummaries.Compressor5.Manufacturer}");
                _logBuilder.AppendLine($"{systemLevel}Compressor Summary Compressor 5 Model|{systemOutput.CompressorSummaries.Compressor5.Model}");
                _logBuilder.AppendLine($"{systemLevel}Compressor Summary Compressor 5 Nominal Power|{systemOutput.CompressorSummaries.Compressor5.NominalPower}");
                _logBuilder.AppendLine($"{systemLevel}Compressor Summary Compressor 5 Control Type|{systemOutput.CompressorSummaries.Compressor5.ControlType}");
                _logBuilder.AppendLine($"{systemLevel}Compressor Summary Compressor 5 Rated Full Load Flow|{systemOutput.CompressorSummaries.Compressor5.RatedFullLoadFlow}");
                _logBuilder.AppendLine($"{systemLevel}Compressor Summary Compressor 5 Full Load Package Power|{systemOutput.CompressorSummaries.Compressor5.FullLoadPackagePower}");
                _logBuilder.AppendLine($"{systemLevel}Compressor Summary Compressor 5 Total Energy Cost|{systemOutput.CompressorSummaries.Compressor5.EnergyCost:C0}");
                _logBuilder.AppendLine($"{systemLevel}Compressor Summary Compressor 5 Annual Maintenance Cost|{systemOutput.CompressorSummaries.Compressor5.AnnualMaintenanceCost:C0}");
                _logBuilder.AppendLine($"{systemLevel}Compressor Summary Compressor 5 Annual Other Cost|{systemOutput.CompressorSummaries.Compressor5.OtherAnnualCost:C0}");
                _logBuilder.AppendLine($"{systemLevel}Compressor Summary Compressor 5 Total Annual Cost|{systemOutput.CompressorSummaries.Compressor5.TotalAnnualCost:C0}");
            }

            // Every label in this loop swaps commas in the shift name for hyphens, so a shift
            // named "Mon,Tue" appears as "Mon-Tue".
            foreach (var shift in systemOutput.CompressorSummaries.Shifts)
            {
                _logBuilder.AppendLine($"{systemLevel}Compressor Summary Shift {shift.Name.Replace(',', '-')} Flow|{shift.Flow}");
                _logBuilder.AppendLine($"{systemLevel}Compressor Summary Shift {shift.Name.Replace(',', '-')} Annual Hours|{shift.Hours}");

                // Each compressor's shift lines depend only on that shift's visibility flag, not
                // on CompressorCount, so a visible slot is logged even when its compressor block
                // above was skipped.
                if (shift.Compressor1IsVisible)
                {
                    _logBuilder.AppendLine($"{systemLevel}Compressor Summary Compressor 1 Shift {shift.Name.Replace(',', '-')} % Capacity|{shift.Compressor1Capacity}");
                    _logBuilder.AppendLine($"{systemLevel}Compressor Summary Compressor 1 Shift {shift.Name.Replace(',', '-')} Cost|{shift.Compressor1Cost:C0}");
                }
                if (shift.Compressor2IsVisible)
                {
                    _logBuilder.AppendLine($"{systemLevel}Compressor Summary Compressor 2 Shift {shift.Name.Replace(',', '-')} % Capacity|{shift.Compressor2Capacity}");
                    _logBuilder.AppendLine($"{systemLevel}Compressor Summary Compressor 2 Shift {shift.Name.Replace(',', '-')} Cost|{shift.Compressor2Cost:C0}");
                }
                if (shift.Compressor3IsVisible)
                {
                    _logBuilder.AppendLine($"{systemLevel}Compressor Summary Compressor 3 Shift {shift.Name.Replace(',', '-')} % Capacity|{shift.Compressor3Capacity}");
                    _logBuilder.AppendLine($"{systemLevel}Compressor Summary Compressor 3 Shift {shift.Name.Replace(',', '-')} Cost|{shift.Compressor3Cost:C0}");
                }
                if (shift.Compressor4IsVisible)
                {
                    _logBuilder.AppendLine($"{systemLevel}Compressor Summary Compressor 4 Shift {shift.Name.Replace(',', '-')} % Capacity|{shift.Compressor4Capacity}");
                    _logBuilder.AppendLine($"{systemLevel}Compressor Summary Compressor 4 Shift {shift.Name.Replace(',', '-')} Cost|{shift.Compressor4Cost:C0}");
                }
                if (shift.Compressor5IsVisible)
                {
                    _logBuilder.AppendLine($"{systemLevel}Compressor Summary Compressor 5 Shift {shift.Name.Replace(',', '-')} % Capacity|{shift.Compressor5Capacity}");
                    _logBuilder.AppendLine($"{systemLevel}Compressor Summary Compressor 5 Shift {shift.Name.Replace(',', '-')} Cost|{shift.Compressor5Cost:C0}");
                }

                // The shift total cost line is written for every shift, whatever the visibility
                // flags say.
                _logBuilder.AppendLine($"{systemLevel}Compressor Summary Compressor 5 Shift {shift.Name.Replace(',', '-')} Total Shift Cost|{shift.TotalShiftCost:C0}");
            }

            // The four totals come from TotalSummary and are written once per system, after all of
            // its shifts.
            _logBuilder.AppendLine($"{systemLevel}Compressor Summary Total Annual Energy Cost|{systemOutput.CompressorSummaries.TotalSummary.EnergyCost:C0}");
            _logBuilder.AppendLine($"{systemLevel}Compressor Summary Total Annual Maintenance Cost|{systemOutput.CompressorSummaries.TotalSummary.AnnualMaintenanceCost:C0}");
            _logBuilder.AppendLine($"{systemLevel}Compressor Summary Total Annual Other Cost|{systemOutput.CompressorSummaries.TotalSummary.OtherAnnualCost:C0}");
            _logBuilder.AppendLine($"{systemLevel}Compressor Summary Total Annual Cost|{systemOutput.CompressorSummaries.TotalSummary.TotalAnnualCost:C0}");
        }
    }
}
