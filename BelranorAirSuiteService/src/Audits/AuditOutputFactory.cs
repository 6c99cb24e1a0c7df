/*
 * Builds the full audit result for one air audit: it turns each compressor into an output channel,
 * combines the channels sample by sample into system points, and derives demand, running averages
 * and annual cost figures. It then writes the flow and demand files and persists summaries,
 * shifts, system points and per-compressor data. BuildOutputAsync initializes the demand and
 * average calculators, feeds them one call per sample in index order, and reads their results only
 * afterwards. AuditOutputEmptyChannel supplies zero-valued filler channels used to pad output
 * files to six channels.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Belranor.AirSuite.Core.AppDataFiles;
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Core.ReportingModels;
using Belranor.AirSuite.Repository.AuditRepositories;
using Belranor.AirSuite.Service.AppDataFiles;
using Belranor.AirSuite.Service.Audits.Channels;
using Belranor.AirSuite.Service.Audits.Shifts;
using Belranor.AirSuite.Service.Audits.Summaries;
using Belranor.AirSuite.Service.Services.Units;

namespace Belranor.AirSuite.Service.Audits
{
    public class AuditOutputFactory : IAuditOutputFactory, IDisposable
    {
        private readonly IMinimumDemandCalculator _minimumDemandCalculator;
        private readonly IMaximumDemandCalculator _maximumDemandCalculator;
        private readonly IRunningAverageCalculator _runningAverageCalculator;
        private readonly IOutputCompressorFactory _outputCompressorFactory;
        private readonly IAuditOutputSystemSummaryService _systemSummaryService;
        private readonly IAuditOutputCompressorSummaryService _compressorSummaryService;
        private readonly IAuditOutputSystemPointService _auditOutputSystemPointService;
        private readonly IAuditSystemShiftsCalculator _shiftsCalculator;
        private readonly ICombinedUnitService _units;
        private readonly IAuditSystemShiftService _systemShiftService;
        private readonly IAppDataFileService<IList<AuditOutputCompressorPoint>> _appCompressorDataFileService;
        private readonly IAuditCompressorShiftRepository _auditCompressorShiftRepository;
        private readonly IAuditCompressorShiftFactory _compressorShiftFactory;

        public AuditOutputFactory(
            IMinimumDemandCalculator minimumDemandCalculator,
            IOutputCompressorFactory outputCompressorFactory,
            IMaximumDemandCalculator maximumDemandCalculator,
            IAuditOutputSystemSummaryService systemSummaryService,
            IAuditOutputCompressorSummaryService compressorSummaryService,
            IAuditOutputSystemPointService auditOutputSystemPointService,
            
            ICombinedUnitService units,
            IRunningAverageCalculator runningAverageCalculator,
            IAuditSystemShiftsCalculator shiftsCalculator,
            IAuditSystemShiftService systemShiftService,
            IAppDataFileService<IList<AuditOutputCompressorPoint>> appCompressorDataFileService,
            IAuditCompressorShiftRepository auditCompressorShiftRepository, 
            IAuditCompressorShiftFactory compressorShiftFactory)
        {
            _systemSummaryService = systemSummaryService;
            _compressorSummaryService = compressorSummaryService;
            _auditOutputSystemPointService = auditOutputSystemPointService;
            _minimumDemandCalculator = minimumDemandCalculator;
            _outputCompressorFactory = outputCompressorFactory;
            _maximumDemandCalculator = maximumDemandCalculator;
            _units = units;
            _runningAverageCalculator = runningAverageCalculator;
            _shiftsCalculator = shiftsCalculator;
            _systemShiftService = systemShiftService;
            _appCompressorDataFileService = appCompressorDataFileService;
            _auditCompressorShiftRepository = auditCompressorShiftRepository;
            _compressorShiftFactory = compressorShiftFactory;
        }

        public async Task<AuditOutput> BuildOutputAsync(AirAudit airAudit, string projectName, string customerName, string projectPath)
        {
            // These settings are applied to the compressor factory before any channel is built in
            // the loop below.
            _outputCompressorFactory.SetDataFiles(airAudit.DataFiles, airAudit.Compressors, airAudit.AnnualHours);
            _outputCompressorFactory.SetSiteConditions(airAudit.Site);
            _outputCompressorFactory.SetUtility(airAudit.Utility);

            // Compressor shift rows for this audit are deleted here, before the new shift rows are
            // inserted at the end of the method.
            await _auditCompressorShiftRepository.DeleteAsync(airAudit.Id);

            var channels = new List<IAuditOutputChannel>();

            foreach (var compressor in airAudit.Compressors)
            {
                var channel = await _outputCompressorFactory.BuildOutputChannelAsync(compressor);
                channels.Add(channel);
            }

            // Log start and sample rate come from the first data file only; First throws if the
            // audit has no data files.
            var logStart = airAudit.DataFiles.First().LogStart;
            var sampleRate = airAudit.DataFiles.First().SampleRate;

            _minimumDemandCalculator.Initialize(sampleRate);
            _maximumDemandCalculator.Initialize(sampleRate, logStart);
            _runningAverageCalculator.Initialize(sampleRate);

            // The longest channel sets the sample count; Max throws when there are no channels,
            // which happens when the audit has no compressors.
            var dataPointsCount = channels.Select(x => x.DataPoints.Count).Max();

            // Example: 1,000 samples at a sample rate of 2 give a log end 2,000 seconds after log
            // start.
            var logEnd = logStart.AddSeconds(dataPointsCount * sampleRate);

            // initialize the system points output file content
            var systemPoints = new List<AuditOutputSystemPoint>();

            for (var i = 0; i < dataPointsCount; i++)
            {
                // GetPointOrDefault lets shorter channels still take part at indexes past the end
                // of their data.
                var compressors = channels.Select(x => x.GetPointOrDefault(i)).ToList();
                var isSystemRunning = compressors.Any(x => x.IsCompressorRunning);

                // When any compressor runs, running power is the sum over all compressors, not
                // only the running ones; otherwise it is zero. Running flow below follows the same
                // rule.
                var systemRunningPower = isSystemRunning ? compressors.Sum(x => x.PackageKilowatts) : decimal.Zero;

                var systemPower = compressors.Sum(x => x.PackageKilowatts);

                // Pressure is averaged and minimised only over running compressors, and both are
                // zero when none run. The absolute minimum and maximum below use every compressor.
                var systemPressure = isSystemRunning
                    ? compressors.Where(x => x.IsCompressorRunning).Average(x => x.Pressure)
                    : decimal.Zero;

                var absoluteMinimumRunningPressure = isSystemRunning ? compressors.Where(x => x.IsCompressorRunning).Min(x => x.Pressure) : decimal.Zero;

                var absoluteMinimumPressure = compressors.Min(x => x.Pressure);

                var absoluteMaximumPressure = compressors.Max(x => x.Pressure);

                var systemRunningFlow = isSystemRunning ? compressors.Sum(x => x.Scfm) : decimal.Zero;

                var systemFlow = compressors.Sum(x => x.Scfm);


                // Each calculator is fed once per sample, in index order; the maximum demand
                // calculator also receives the sample index.
                _minimumDemandCalculator.UpdateMinimumDemand(isSystemRunning, systemRunningPower,
                    absoluteMinimumRunningPressure, systemRunningFlow);

                _maximumDemandCalculator.UpdateMaximumDemand(systemRunningPower, i);

                _runningAverageCalculator.CalculateAverageAtPoint(systemFlow, systemPressure);

                var output = new AuditOutputSystemPoint(isSystemRunning,
                    systemRunningPower, systemPower, systemRunningFlow, 
                    systemFlow,
                    absoluteMinimumRunningPressure,
                    absoluteMinimumPressure, systemPressure, absoluteMaximumPressure);

                systemPoints.Add(output);
                output.ProjectId = airAudit.Id;
                output.SampleNumber = i;
            }

            // The average lists are read by sample index, so each must hold at least
            // dataPointsCount entries for the loop below.
            var averageFlow = _runningAverageCalculator.GetAverageFlow();
            var averagePressure = _runningAverageCalculator.GetAveragePressure();

            for (var i = 0; i < dataPointsCount; i++)
            {
                var systemPointAtIndex = systemPoints[i];
                var flowAverage = averageFlow[i];
                systemPointAtIndex.RunningAverageFlow = flowAverage;
                var pressureAverage = averagePressure[i];
                systemPointAtIndex.RunningAveragePressure = pressureAverage;
            }


            var minimumPowerDemand = _minimumDemandCalculator.GetPowerResult();
            var minimumPressureDemand = _minimumDemandCalculator.GetPressureResult();
            var minimumFlowDemand = _minimumDemandCalculator.GetFlowResult();

            var maximumDemand = _maximumDemandCalculator.GetResult();
            var maximumDemandTime = _maximumDemandCalculator.GetMaximumDemandStartTime();

            // One pass totals running power and flow, sums pressure and counts samples only while
            // the system runs, and tracks minima of running values and maxima of absolute values.
            // Idle samples carry zero running power and flow, so the running minima become zero if
            // the system ever stops. With no system points the seed comes back unchanged, leaving
            // MaxValue and MinValue in the extremes.
            var systemSummary = systemPoints.Aggregate(
                seed: new
                {
                    TotalSystemPower = 0m,
                    AbsoluteMinimumPower = decimal.MaxValue,
                    MaximumPower = decimal.MinValue,
                    AveragePressure = 0m,
                    AbsoluteMinimumPressure = decimal.MaxValue,
                    MaximumPressure = decimal.MinValue,
                    TotalSystemFlow = 0m,
                    AbsoluteMinimumFlow = decimal.MaxValue,
                    MaximumFlow = decimal.MinValue,
                    AnnualTicks = 0,
                },
                func: (accumulator, o) => new
                {
                    TotalSystemPower = (o.RunningPower + accumulator.TotalSystemPower),

                    AbsoluteMinimumPower = Math.Min(o.RunningPower, accumulator.AbsoluteMinimumPower),

                    MaximumPower = Math.Max(o.AbsolutePower, accumulator.MaximumPower),

                    AveragePressure = o.IsSystemRunning ? (o.AveragePressure + accumulator.AveragePressure) : accumulator.AveragePressure,

                    AbsoluteMinimumPressure = Math.Min(o.AbsoluteMinimumPressure, accumulator.AbsoluteMinimumPressure),

                    MaximumPressure = Math.Max(o.AbsoluteMaximumPressure, accumulator.MaximumPressure),

                    TotalSystemFlow = (o.RunningFlow + accumulator.TotalSystemFlow),

                    AbsoluteMinimumFlow = Math.Min(o.RunningFlow, accumulator.AbsoluteMinimumFlow),

                    MaximumFlow = Math.Max(o.AbsoluteFlow, accumulator.MaximumFlow),

                    AnnualTicks = o.IsSystemRunning ? accumulator.AnnualTicks + 1 : accumulator.AnnualTicks
                });

            // Averages divide by running samples only: 4 running samples out of 10, with 400 total
            // running power, give an average of 100.
            var averageRunningSystemPower = systemSummary.AnnualTicks > 0
                ? systemSummary.TotalSystemPower / systemSummary.AnnualTicks
                : decimal.Zero;

            var averageRunningSystemFlow = systemSummary.AnnualTicks > 0
                ? systemSummary.TotalSystemFlow / systemSummary.AnnualTicks
                : decimal.Zero;

            var averageRunningSystemPressure = systemSummary.AnnualTicks > 0
                ? systemSummary.AveragePressure / systemSummary.AnnualTicks
                : decimal.Zero;

            // Run time is the running share of all samples, 4 / 10 = 0.4 in the example above.
            var percentRunTime = systemSummary.AnnualTicks / (decimal)dataPointsCount;

            var compressorSummaries = await
                _compressorSummaryService.SaveAsync(airAudit, channels, percentRunTime);

            // Manual shifts apply when the shift set is overridden or the audit lacks sufficient
            // data; the flag is passed to each compressor shift summary below.
            var isUsingManaulShifts = airAudit.ShiftSet.IsShiftManualOverride || !airAudit.IsSufficientAuditData;

            var energyAnnualCost = compressorSummaries.Sum(x => x.AnnualCost);

            // Example: a demand rate of 10 and a maximum demand of 50 give 10 × 50 × 12 = 6,000.
            var demandAnnualCost = airAudit.Utility.DemandRate * maximumDemand * 12;


            var totalAnnualCost = energyAnnualCost + demandAnnualCost;

            // Example: an average running power of 100, 8,760 annual hours and a run time of 0.4
            // give 350,400.
            var totalAnnualKiloWattHours = averageRunningSystemPower * airAudit.AnnualHours * percentRunTime;

            // Efficiency is total running power per total running flow times 100, so 400 power
            // over 2,000 flow gives 20; with no flow it is zero.
            var averageEfficiency = systemSummary.TotalSystemFlow > decimal.Zero
                ? (systemSummary.TotalSystemPower / systemSummary.TotalSystemFlow) * 100
                : decimal.Zero;

            // Each data file contributes its sample total times the number of its channels whose
            // units are not Unused, so 1,000 samples on 3 used channels add 3,000.
            var samplesCollected = airAudit.DataFiles.Sum(
                x => x.TotalSamples * x.Channels.Count(y => y.Units != "Unused"));


            // An ACFM flow unit is reported as SCFM; every other flow unit name passes through as
            // returned.
            var outputSystemSummary = new AuditOutputSystemSummary()
            {
                ProjectId = airAudit.Id,
                SamplesCollected = samplesCollected,
                EnergyRate = airAudit.Utility.BaseRate,
                DemandRate = airAudit.Utility.DemandRate,
                EnergyAnnualCost = energyAnnualCost,
                DemandAnnualCost = demandAnnualCost,
                TotalAnnualCost = totalAnnualCost,
                TotalAnnualKiloWattHours = totalAnnualKiloWattHours,
                AnnualRunningHours = airAudit.AnnualHours,
                AveragePower = averageRunningSystemPower,

                RunningMinimumPower = minimumPowerDemand,

                AbsoluteMinimumPower = systemSummary.AbsoluteMinimumPower,
                MaximumPower = systemSummary.MaximumPower,

                AveragePressure = averageRunningSystemPressure,
                RunningMinimumPressure = minimumPressureDemand,
                AbsoluteMinimumPressure = systemSummary.AbsoluteMinimumPressure,
                MaximumPressure = systemSummary.MaximumPressure,

                AverageFlow = averageRunningSystemFlow,
                RunningMinimumFlow = minimumFlowDemand,
                AbsoluteMinimumFlow = systemSummary.AbsoluteMinimumFlow,
                MaximumFlow = systemSummary.MaximumFlow,

                AverageEfficiency = averageEfficiency,
                LogStartDate = logStart,
                LogEndDate = logEnd,
                SampleRate = sampleRate,
                MaximumDemand = maximumDemand,
                MaximumDemandTime = maximumDemandTime,
                PercentRunTime = percentRunTime,

                PowerUnit = _units.GetPower().UnitDisplayName,
                PressureUnit = _units.GetPressure().UnitDisplayName,
                FlowUnit = _units.GetFlow().UnitDisplayName == "ACFM" ? "SCFM" : _units.GetFlow().UnitDisplayName,
                MonetaryUnit = _units.GetMonetary(),
                DistanceUnit = _units.GetDistance().UnitDisplayName,
                TemperatureUnit = _units.GetTemperature().UnitDisplayName
            };

            //output data

            if (!Directory.Exists(projectPath))
            {
                Directory.CreateDirectory(projectPath);
            }

            var partialHeader = airAudit.DataFiles.First().DateSampleRatePartialHeader;
            // ToList gives AuditOutput its own list, sorted by CompressorIndex, so the empty
            // channels it appends while writing flow files never reach channels, which is used
            // again below. The system point list, by contrast, is shared.
            var auditOutput = new AuditOutput(channels.OrderBy(x => x.CompressorIndex).ToList(), partialHeader, projectPath, systemPoints);
            auditOutput.WriteOutputFlow();
            auditOutput.WriteOutputDemand();

            await _systemSummaryService.SaveAsync(outputSystemSummary);

            var hourDuration = airAudit.AnnualHours / dataPointsCount;
            var auditShifts = _shiftsCalculator.CalculateShifts(outputSystemSummary, systemPoints, hourDuration);

            foreach (var auditShift in auditShifts)
            {
                await _systemShiftService.SaveAsync(auditShift);
            }

            await _auditOutputSystemPointService.SaveAsync(systemPoints,
                airAudit.Id,
                sampleRate,
                logStart);

            //store compressors points in app data files
            foreach (var channel in channels)
            {
                // Channels without data points get neither a data file nor shift rows.
                if (channel.DataPoints.Any())
                {
                    var dataFile =
                        new AuditCompressorPointsDataFile(airAudit.Id,
                            channel.Id,
                            channel.DataPoints);

                    _appCompressorDataFileService.WriteData(dataFile);

                    // Select is deferred, so the shift factory is called only when the sequence is
                    // enumerated.
                    var shifts = channel.ShiftSummaries.Select(
                        x => _compressorShiftFactory.GetSystemShiftSummary(x, isUsingManaulShifts, percentRunTime));

                    _auditCompressorShiftRepository.InsertRange(shifts);
                }
            }


            // clear large data points list
            channels.Clear();
            // systemPoints is the same list that auditOutput.SystemPoints holds, so the returned
            // AuditOutput has no system points left. Its FlowChannels list was copied by ToList
            // and keeps its channels.
            systemPoints.Clear();
            auditShifts.Clear();

            return auditOutput;
        }

        /// <summary>
        /// Only the three calculators and the summary, point and shift services are disposed; the
        /// other injected dependencies are not disposed here.
        /// </summary>
        public void Dispose()
        {
            _minimumDemandCalculator.Dispose();
            _maximumDemandCalculator.Dispose();
            _runningAverageCalculator.Dispose();
            _systemSummaryService.Dispose();
            _compressorSummaryService.Dispose();
            _auditOutputSystemPointService.Dispose();
            _systemShiftService.Dispose();
        }
    }

    /// <summary>
    /// Filler channel used to pad output files: it has no data points and no shift summaries, an
    /// empty id and name, index -1 and zero ratings. Each call to GetPointOrDefault builds a new
    /// point from the requested index with zero and false arguments.
    /// </summary>
    public class AuditOutputEmptyChannel : IAuditOutputChannel
    {
        public AuditOutputEmptyChannel()
        {
            DataPoints = new List<AuditOutputCompressorPoint>();
        }

        public Guid Id => Guid.Empty;

        public string Name => string.Empty;

        public int CompressorIndex => -1;

        public decimal RatedPackagePower => 0;

        public decimal RatedFullLoadCapacity => 0;

        public decimal RatedFullLoadPressure => 0;

        public int RunningPointsCount => 0;
        public decimal CumulativeRunningPower => 0;
        public decimal CumulativeRunningPressure => 0;
        public decimal CumulativeRunningFlow => 0;
        public int Stages => 0;

        public List<AuditOutputCompressorPoint> DataPoints { get; set; }

        /// <summary>
        /// Text values are reported as "0", in line with the zero numeric properties.
        /// </summary>
        public string ChannelUnits => "0";

        public AuditOutputCompressorPoint GetPointOrDefault(int index)
        {
            return new AuditOutputCompressorPoint(index, 0, 0, false, 0);
        }

        public IEnumerable<AuditDataCompressorShiftSummary> ShiftSummaries => Enumerable.Empty<AuditDataCompressorShiftSummary>();

        public string GetValueOrDefault(int index)
        {
            return "0";
        }
    }
}
