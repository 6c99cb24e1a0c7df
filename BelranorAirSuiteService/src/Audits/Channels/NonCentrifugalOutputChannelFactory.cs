/*
 * Turns one non-centrifugal compressor's logged power and pressure channels into per-sample output
 * points and running totals. Both channels are read from their saved JSON files and walked side by
 * side. Each sample is converted to measured power, split into airend and package power by the
 * compressor's power calculator, and classed as off or running. Running samples go through power
 * correction, a flow curve, a stage-and-pressure flow correction and conversion to standard flow,
 * while the shift summary service is updated at each sample in time order. The points, totals and
 * shift summaries are packed into an AuditOutputFlowChannel.
 */
using Belranor.AirSuite.Core.AppDataFiles;
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Core.ReportingModels;
using Belranor.AirSuite.Core.Units.Power;
using Belranor.AirSuite.Service.AppDataFiles;
using Belranor.AirSuite.Service.Audits.AirEndPowerCalculators.Interfaces;
using Belranor.AirSuite.Service.Audits.Compressors;
using Belranor.AirSuite.Service.Audits.FlowCalculators.Interfaces;
using Belranor.AirSuite.Service.Audits.FlowCorrections.Interfaces;
using Belranor.AirSuite.Service.Audits.PowerCorrections.Interfaces;
using Belranor.AirSuite.Service.Audits.Shifts;
using Belranor.AirSuite.Service.Audits.Sites;
using Belranor.AirSuite.Service.Units;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Belranor.AirSuite.Service.Audits.Channels
{
    public class NonCentrifugalOutputChannelFactory : INonCentrifugalOutputChannelFactory
    {
        private const decimal StandardAtmospherePressure = 14.5038M;

        private const decimal StandardTemperature = 68;

        private const decimal StandardVaporPressure = 0.08859M;

        /// <summary>
        /// Serves as the zero start for the running sums and as the flow value of off points.
        /// </summary>
        private const decimal Rhs = 0;

        private readonly IPowerReadingConverterFactory _powerReadingConverterFactory;

        private readonly IFlowCalculatorFactory _flowCalculatorFactory;

        private readonly IPowerCalculatorFactory _powerCalculatorFactory;

        private readonly IFlowCorrectionFactory _flowCorrectionFactory;

        private readonly IProjectConditionsPowerCorrection _powerCorrection;

        private readonly IAppDataFileService<IList<ChannelValue>> _appDataFileService;

        private readonly IAuditSampleTimeCalculator _auditSampleTimeCalculator;

        private readonly IAuditCompressorShiftSummaryService _auditCompressorShiftSummaryService;

        private readonly IScfmFromAcfmConverter _scfmFromAcfmConverter;

        public NonCentrifugalOutputChannelFactory(IPowerReadingConverterFactory powerReadingConverterFactory,
            IFlowCalculatorFactory flowCalculatorFactory,
            IPowerCalculatorFactory powerCalculatorFactory,
            IFlowCorrectionFactory flowCorrectionFactory,
            IProjectConditionsPowerCorrection powerCorrection,
            IAppDataFileService<IList<ChannelValue>> appDataFileService,
            IAuditSampleTimeCalculator auditSampleTimeCalculator,
            IAuditCompressorShiftSummaryService auditCompressorShiftSummaryService,
            IScfmFromAcfmConverter scfmFromAcfmConverter)
        {
            _powerReadingConverterFactory = powerReadingConverterFactory;
            _flowCalculatorFactory = flowCalculatorFactory;
            _powerCalculatorFactory = powerCalculatorFactory;
            _flowCorrectionFactory = flowCorrectionFactory;
            _powerCorrection = powerCorrection;
            _appDataFileService = appDataFileService;
            _auditSampleTimeCalculator = auditSampleTimeCalculator;
            _auditCompressorShiftSummaryService = auditCompressorShiftSummaryService;
            _scfmFromAcfmConverter = scfmFromAcfmConverter;
        }

        public async Task<IAuditOutputChannel> BuildOutputChannel(NonCentrifugalCompressor compressor, DataFileChannelHeader pressureChannel, DataFileChannelHeader powerChannel, SiteConditions siteConditions, int pointsCount, DateTime logStart, int sampleRate, AuditUtility auditUtility, decimal effectiveAnnualHoursPerShift)
        {
            // The converter depends on the power channel's units and on the compressor's data-file
            // volts and power factor.
            var powerReadingConverter = _powerReadingConverterFactory.GetPowerReadingConverter(powerChannel.Units, compressor.PowerDataFileVolts, compressor.PowerDataFilePowerFactor);

            var flowCalculator = _flowCalculatorFactory.GetFlowCalculator(compressor);

            var powerCalculator = _powerCalculatorFactory.GetCalculator(compressor);

            var flowCorrection = _flowCorrectionFactory.GetFlowCorrection(compressor.Stages, compressor.RatedFullLoadPressure);

            var powerFile = new AuditChannelDataFile(compressor.ProjectId, powerChannel.DataFileChannelId);

            var pressureFile = new AuditChannelDataFile(compressor.ProjectId, pressureChannel.DataFileChannelId);

            var powerChannelData = _appDataFileService.ReadData(powerFile);

            var pressureChannelData = _appDataFileService.ReadData(pressureFile);

            // Only indices present in both files are processed; for example, 1,000 power samples
            // and 998 pressure samples produce 998 points.
            var minLength = Math.Min(pressureChannelData.Count, powerChannelData.Count);

            var runningPointsCount = 0;

            var cumulativeRunningPower = Rhs;

            var cumulativeRunningPressure = Rhs;

            var cumulativeRunningFlow = Rhs;

            var dataPoints = new List<AuditOutputCompressorPoint>();

            // Initialize comes before the per-sample updates, and CalculateShiftSummaries comes
            // after the loop.
            _auditCompressorShiftSummaryService.Initialize(compressor, auditUtility, effectiveAnnualHoursPerShift);

            for (var sampleCount = 0; sampleCount < minLength; sampleCount++)
            {
                // Sample time is derived from the log start, the sample rate and the sample index.
                var currentSampleTime = _auditSampleTimeCalculator.GetSampleTime(logStart, sampleRate, sampleCount);

                var measuredCompressorPower = powerReadingConverter.CalculatePower(powerChannelData[sampleCount].SampleValue);

                // Negative readings are clamped to zero before any power split; a converted value
                // of -2 becomes 0.
                measuredCompressorPower.Value = Math.Max(measuredCompressorPower.Value, 0);

                var measuredAirendPower = powerCalculator.CalculateMeasuredAirendPower(measuredCompressorPower);

                var packageKiloWatts = powerCalculator.CalculatePackageKiloWatts(measuredCompressorPower);

                // Pressure is clamped the same way, so a negative reading becomes 0 and marks the
                // sample as off below.
                var pressureReading = Math.Max(pressureChannelData[sampleCount].SampleValue, 0);

                // A sample is off when airend power is below the compressor's minimum running
                // power or pressure is zero. For example, 12 hp against a 15 hp minimum is off
                // whatever the pressure.
                var offPoint = measuredAirendPower.GetValueAsHorsePower() < compressor.MinimumRunningPower.GetValueAsHorsePower() || pressureReading <= 0;

                if (offPoint)
                {
                    _auditCompressorShiftSummaryService.UpdateCumulativeValuesWithOffPoint(currentSampleTime);

                    // Off points keep their package kilowatts and pressure but carry zero flow,
                    // and they are left out of the running count and sums.
                    dataPoints.Add(new AuditOutputCompressorPoint(sampleCount, Rhs, packageKiloWatts, false, pressureReading));
                    
                    continue;
                }

                // Corrected airend power as a percentage of rated full-load airend power; 90
                // corrected hp against 100 rated gives 90.
                var powerPercent = _powerCorrection.CalculateCorrectedPower(compressor, siteConditions, measuredAirendPower, pressureReading) / (double)compressor.RatedFullLoadAirendPower * 100;

                var acfm = flowCalculator.CalculateAcfm(compressor, powerPercent);

                // The shift summary receives the flow before the stage-and-pressure correction
                // below, so its totals use the uncorrected acfm.
                _auditCompressorShiftSummaryService.UpdateCumulativeValues(currentSampleTime, acfm, packageKiloWatts);

                acfm = flowCorrection.CalculateCorrectedFlow(pressureReading, acfm);

                // Standard flow comes from the corrected actual flow and the site conditions.
                var scfm = _scfmFromAcfmConverter.Convert(acfm, siteConditions);

                runningPointsCount++;

                // The sums cover running samples only, so dividing each by runningPointsCount
                // gives a mean over running samples.
                cumulativeRunningPower += packageKiloWatts;
                
                cumulativeRunningPressure += pressureReading;

                cumulativeRunningFlow += scfm;

                dataPoints.Add(new AuditOutputCompressorPoint(sampleCount, scfm, packageKiloWatts, true, pressureReading));
            }

            var shiftSummaries = _auditCompressorShiftSummaryService.CalculateShiftSummaries();

            return new AuditOutputFlowChannel(compressor, dataPoints, runningPointsCount, cumulativeRunningPower, cumulativeRunningPressure, cumulativeRunningFlow, shiftSummaries);
        }
 
    }
}
