/*
 * Builds and persists a summary for each compressor in an air audit. The audit overload of
 * SaveAsync first deletes existing summaries for the audit id and derives site conditions once.
 * For each channel it then averages power, pressure and flow over the running points and derives
 * run time, cost, efficiency and loaded fractions. It also corrects rated flow and power to site
 * conditions and saves each summary in turn. Dispose also disposes the unit of work.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Belranor.AirSuite.Core;
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Core.ReportingModels;
using Belranor.AirSuite.Core.Units.Flow;
using Belranor.AirSuite.Core.Units.Power;
using Belranor.AirSuite.Core.Units.Pressure;
using Belranor.AirSuite.Repository.Data;
using Belranor.AirSuite.Service.Audits.Sites;
using Belranor.AirSuite.Service.Services.Calculators;
using Belranor.AirSuite.Service.Services.Units;

namespace Belranor.AirSuite.Service.Audits.Summaries
{
    public class AuditOutputCompressorSummaryService : IAuditOutputCompressorSummaryService, IDisposable
    {
        private readonly IUnitOfWork _unitOfWork;
        private readonly ISiteConditionsFactory _siteConditionsFactory;
        private readonly IStandardActualFlowHelper _flowCalculator;
        private readonly IPowerCorrectionForAltitudeHelper _powerCorrectionForAltitudeHelper;
        private readonly ICombinedUnitService _units;

        public AuditOutputCompressorSummaryService(
            IUnitOfWork unitOfWork,
            ISiteConditionsFactory siteConditionsFactory,
            IStandardActualFlowHelper flowCalculator,
            IPowerCorrectionForAltitudeHelper powerCorrectionForAltitudeHelper,
            ICombinedUnitService units)
        {
            _unitOfWork = unitOfWork;
            _siteConditionsFactory = siteConditionsFactory;
            _flowCalculator = flowCalculator;
            _powerCorrectionForAltitudeHelper = powerCorrectionForAltitudeHelper;
            _units = units;
        }

        /// <summary>
        /// Returns the instance passed in, not a copy reloaded from the repository.
        /// </summary>
        public async Task<AuditOutputCompressorSummary> SaveAsync(AuditOutputCompressorSummary entity)
        {
            await _unitOfWork.AuditOutputCompressorSummaries.SaveAsync(entity);
            return entity;
        }

        public async Task<List<AuditOutputCompressorSummary>> SaveAsync(AirAudit airAudit, List<IAuditOutputChannel> channels, decimal systemPercentRunTime)
        {
            // Deleting first means a rerun replaces the audit's summaries; saves from earlier in
            // the loop stay in place if a later one throws.
            await _unitOfWork.AuditOutputCompressorSummaries.DeleteAsync(airAudit.Id);

            var siteConditions = _siteConditionsFactory.GetSiteConditions(airAudit.Site);
            // A zero pressure drop is passed to every flow conversion below.
            var pressureDropInput = new PressurePoundsPerSquareInch { Value = 0.00m };
            var summaries = new List<AuditOutputCompressorSummary>();

            foreach (var channel in channels)
            {
                // Fraction of samples in which the compressor ran, for example 300 of 1200 gives
                // 0.25; a channel with no samples gets DefaultDecimal.UnsetValue, which then feeds
                // into cost, hours and kilowatt-hours.
                var compressorRunTime = channel.DataPoints.Count == 0
                    ? DefaultDecimal.UnsetValue
                    : Convert.ToDecimal(channel.RunningPointsCount) / Convert.ToDecimal(channel.DataPoints.Count);
                // The averages cover running points only, for example cumulative power 15000 over
                // 300 running points gives 50; with no running points each average is zero.
                var averagePower = channel.RunningPointsCount > 0
                    ? channel.CumulativeRunningPower / Convert.ToDecimal(channel.RunningPointsCount)
                    : 0.00m;
                var averagePressure = channel.RunningPointsCount > 0
                    ? channel.CumulativeRunningPressure / Convert.ToDecimal(channel.RunningPointsCount)
                    : 0.00m;
                var averageFlow = channel.RunningPointsCount > 0
                    ? channel.CumulativeRunningFlow / Convert.ToDecimal(channel.RunningPointsCount)
                    : 0.00m;
                // Example: 50 × 0.25 × 8760 hours × 0.10 base rate = 10950.
                var annualCost = averagePower * compressorRunTime * airAudit.AnnualHours * airAudit.Utility.BaseRate;
                // A zero cumulative flow, or an average flow equal to the unset marker, yields the
                // unset marker instead of dividing; otherwise power 50 over flow 250 gives 20.
                var averageEfficiency = channel.CumulativeRunningFlow == 0.00m || averageFlow == DefaultDecimal.UnsetValue
                    ? DefaultDecimal.UnsetValue
                    : (averagePower / averageFlow) * 100;
                // Zero rated capacity or rated power throws on decimal division; otherwise flow
                // 250 over capacity 400 gives 0.625.
                var averagePercentLoadedFlow = averageFlow / channel.RatedFullLoadCapacity;
                var averagePercentLoadedPower = averagePower / channel.RatedPackagePower;
                var capacity = new FlowAcfm { Value = channel.RatedFullLoadCapacity };
                // The rated capacity, taken as actual cfm, is converted to standard flow using the
                // site's vapor pressure, atmospheric pressure and temperature.
                var convertedCapacity = _flowCalculator.CalculateStandardFlow(
                    capacity,
                    siteConditions.AmbientSaturatedVaporPressure,
                    siteConditions.AmbientAtmosphericPressure,
                    pressureDropInput,
                    siteConditions.AmbientTemperature);
                var ratedPower = new PowerKiloWatts { Value = channel.RatedPackagePower };
                var designInletPressure = new PressurePoundsPerSquareInch(channel.RatedFullLoadPressure);
                // Rated power is corrected in two parts, inlet pressure and compression ratio,
                // which CalculateActualPower then combines into the expected power at the site.
                var inletCorrection = _powerCorrectionForAltitudeHelper.CalculateReducedInletCorrection(
                    siteConditions.AmbientAtmosphericPressure.GetValueAsStandard(),
                    ratedPower);
                // The rated full-load pressure is passed for both pressure arguments.
                var compressionRatio = _powerCorrectionForAltitudeHelper.CalculateCompressionRatioCorrection(
                    siteConditions.AmbientAtmosphericPressure.GetValueAsStandard(),
                    designInletPressure,
                    designInletPressure,
                    ratedPower,
                    channel.Stages);
                var expectedPower = _powerCorrectionForAltitudeHelper.CalculateActualPower(
                    ratedPower,
                    inletCorrection,
                    compressionRatio);

                // Computed values are rounded to eight decimals, while design temperature, inlet
                // pressure and humidity are fixed constants rather than channel data.
                var summary = new AuditOutputCompressorSummary
                {
                    CompressorId = channel.Id,
                    ProjectId = airAudit.Id,
                    Name = channel.Name,
                    RunTimePercent = Math.Round(compressorRunTime, 8),
                    AveragePower = Math.Round(averagePower, 8),
                    AveragePressure = Math.Round(averagePressure, 8),
                    AverageFlow = Math.Round(averageFlow, 8),
                    AnnualCost = Math.Round(annualCost, 8),
                    AverageEfficiency = Math.Round(averageEfficiency, 8),
                    AveragePercentLoadedFlow = Math.Round(averagePercentLoadedFlow, 8),
                    AveragePercentLoadedPower = Math.Round(averagePercentLoadedPower, 8),
                    DesignTemperature = 68.0m,
                    DesignInletPressure = 14.5m,
                    DesignInletHumidity = 0.0m,
                    TemperatureUnit = _units.GetTemperature().UnitDisplayName,
                    AnnualRunningHours = Math.Round(airAudit.AnnualHours * compressorRunTime, 8),
                    AnnualKiloWattHours = Math.Round(airAudit.AnnualHours * averagePower * compressorRunTime, 8),
                    RatedFlowAtSiteConditions = Math.Round(convertedCapacity.GetValueAsScfm(), 8),
                    RatedPowerAtSiteConditions = Math.Round(expectedPower.GetValueAsKiloWatts(), 8),
                };

                // Each summary is saved as soon as it is built, so saves run one after another
                // inside the loop.
                summaries.Add(summary);
                await SaveAsync(summary);
            }

            return summaries;
        }

        /// <summary>
        /// The cast means a unit of work that does not implement IDisposable throws
        /// InvalidCastException here.
        /// </summary>
        public void Dispose()
        {
            ((IDisposable)_unitOfWork).Dispose();
        }
    }
}
