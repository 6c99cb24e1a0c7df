/*
 * Builds and stores the result of a basic compressor comparison. BuildOutput gets a maximum ACFM
 * for each compressor from the comparison's load and unload pressures, and puts the largest of
 * them, an ACFM interval and the comparison's cost and volume settings into one system-info
 * object. Each compressor that is on gets a computed full-load airend power and shared site
 * conditions. These compressors, the system info and the ACFM list then go to the non-centrifugal
 * output factory. Every output it returns is copied into a summary tagged with the comparison's
 * id, and the summary is saved only when it holds at least one compressor.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Core.Interfaces;
using Belranor.AirSuite.Core.ReportingModels;
using Belranor.AirSuite.Core.SimulatorModels;
using Belranor.AirSuite.Core.Units.Pressure;
using Belranor.AirSuite.Core.Units.Volume;
using Belranor.AirSuite.Repository.Interfaces;
using Belranor.AirSuite.Service.Audits.Compressors;
using Belranor.AirSuite.Service.Audits.Sites;
using Belranor.AirSuite.Service.Models.Simulators;
using Belranor.AirSuite.Service.Simulators.Compressors;
using Belranor.AirSuite.Service.Simulators.SimulatorPowerCalculators.Interfaces;

namespace Belranor.AirSuite.Service.Simulators
{
    /// <summary>
    /// Class BasicComparisonOutputFactory.
    /// Implements the <see cref="Belranor.AirSuite.Service.Simulators.IBasicComparisonOutputFactory" />
    /// </summary>
    /// <seealso cref="Belranor.AirSuite.Service.Simulators.IBasicComparisonOutputFactory" />
    public class BasicComparisonOutputFactory : IBasicComparisonOutputFactory
    {
        /// <summary>
        /// The simulator compressor helper
        /// </summary>
        private readonly ISimulatorBasicCompressorHelper _simulatorBasicCompressorHelper;

        /// <summary>
        /// The site conditions factory
        /// </summary>
        private readonly ISiteConditionsFactory _siteConditionsFactory;

        /// <summary>
        /// The comparison output repository
        /// </summary>
        private readonly IBasicSimOutputComparisonRepository _basicSimOutputRepository;

        /// <summary>
        /// The bhp calculator
        /// </summary>
        private readonly IFullLoadPowerCalculator _fullLoadPowerCalculator;

        /// <summary>
        /// The compressor output factory
        /// </summary>
        private readonly INonCentrifugalComparisonOutputFactory _compressorOutputFactory;

        /// <summary>
        /// The range comparison interval calculator
        /// </summary>
        private readonly IRangeComparisonIntervalCalculator _rangeComparisonIntervalCalculator;

        /// <summary>
        /// Initializes a new instance of the <see cref="BasicComparisonOutputFactory" /> class.
        /// </summary>
        /// <param name="simulatorBasicCompressorHelper">The simulator compressor helper.</param>
        /// <param name="siteConditionsFactory">The site conditions factory.</param>
        /// <param name="fullLoadPowerCalculator">The full load power calculator.</param>
        /// <param name="basicSimOutputRepository">The output repository.</param>
        public BasicComparisonOutputFactory(
            ISimulatorBasicCompressorHelper simulatorBasicCompressorHelper,
            ISiteConditionsFactory siteConditionsFactory,
            IFullLoadPowerCalculator fullLoadPowerCalculator,
            IBasicSimOutputComparisonRepository basicSimOutputRepository,
            INonCentrifugalComparisonOutputFactory compressorOutputFactory,
            IRangeComparisonIntervalCalculator rangeComparisonIntervalCalculator)
        {
            _simulatorBasicCompressorHelper = simulatorBasicCompressorHelper;
            _siteConditionsFactory = siteConditionsFactory;
            _basicSimOutputRepository = basicSimOutputRepository;
            _fullLoadPowerCalculator = fullLoadPowerCalculator;
            _compressorOutputFactory = compressorOutputFactory;
            _rangeComparisonIntervalCalculator = rangeComparisonIntervalCalculator;
        }

        /// <summary>
        /// Builds the output.
        /// </summary>
        /// <param name="comparison">The comparison.</param>
        public async Task<BasicComparisonOutputSummary> BuildOutput(BasicComparison comparison)
        {
            // The ACFM list covers every compressor in the comparison, including those that are
            // off, and is passed on unchanged to the power-set calculation below; MaxAcfm is its
            // largest entry.
            var acfms = _simulatorBasicCompressorHelper.GetMaximumAcfmPerCompressor(comparison.Compressors, comparison.LoadPressure, comparison.UnloadPressure);
            var systemInfo = new SimulatorSystemInfo
            {
                MaxAcfm = acfms.Max(),
                LoadPressure = new PressurePoundsPerSquareInch(comparison.LoadPressure),
                UnloadPressure = new PressurePoundsPerSquareInch(comparison.UnloadPressure),
                IncludeAnnualCost = comparison.IncludeAnnualCost,
                SystemVolume = new VolumeGallons(comparison.SystemVolume),
                AnnualHours = comparison.AnnualOperatingHours,
                AverageFlow = comparison.AverageFlow,
                PowerCost = comparison.PowerCost,
                RoundAcfmInterval = true
            };

            // This has to come after the object initializer because it reads MaxAcfm, which is
            // only set there; 20 is passed to the calculator as given.
            systemInfo.AcfmInterval = _rangeComparisonIntervalCalculator.GetScale(systemInfo.MaxAcfm, 20);

            // Site conditions come from this fixed site and not from the comparison, so every
            // basic comparison gets the same ambient pressure.
            var site = new AuditSite
            {
                Elevation = (decimal)329,
                AverageHumidity = 0.00m,
                AverageTemperature = 68
            };
            var siteConditions = _siteConditionsFactory.GetSiteConditions(site);
            var nonCentrifugalCompressors = new List<NonCentrifugalCompressor>();

            // Only compressors whose IsOn is set are prepared and simulated; the others still
            // count in the ACFM list above.
            comparison.Compressors.Where(c => c.IsOn).ToList().ForEach(currentCompressor =>
            {
                // The computed full-load power is written onto the compressor's own specs before
                // the compressor is passed to the NonCentrifugalCompressor constructor below.
                currentCompressor.CompressorSpecs.RatedFullLoadAirendPower = _fullLoadPowerCalculator.CalculateFullLoadBhp
                (
                    currentCompressor.CompressorSpecs.AuxPower,
                    currentCompressor.CompressorSpecs.FanMotorEfficiency,
                    currentCompressor.CompressorSpecs.MainMotorEfficiency,
                    currentCompressor.CompressorSpecs.RatedPackage
                );

                // LoadDelta is the same for every compressor: a load pressure of 100 and an unload
                // pressure of 110 give 10. StorageVolume is the whole system volume, not a share
                // of it.
                nonCentrifugalCompressors.Add(new NonCentrifugalCompressor(currentCompressor)
                {
                    LoadDelta = comparison.UnloadPressure - comparison.LoadPressure,
                    AmbientPressure = siteConditions.AmbientAtmosphericPressure.GetValueAsStandard(),
                    StorageVolume = comparison.SystemVolume
                });
            });

            // The wrapped compressors that are on go in together with the full per-compressor ACFM
            // list from the helper.
            var result = _compressorOutputFactory.CalculateCompressorPowerSet(nonCentrifugalCompressors, systemInfo, acfms);

            var basicOutput = new BasicComparisonOutputSummary
            {
                MaxAcfm = systemInfo.MaxAcfm,
                SimulatorBasicComparisonId = comparison.Id,
                AcfmInterval = systemInfo.AcfmInterval
            };

            result.ToList().ForEach(output =>
            {
                // Each output is tagged with the comparison's id so that the saved compressor rows
                // link back to it.
                var current = new BasicComparisonOutputCompressorSummary(output)
                {
                    BasicComparisonId = comparison.Id
                };
                basicOutput.Compressors.Add(current);
            });

            // When the factory returns no outputs, nothing is saved, but the summary is still
            // returned with its MaxAcfm and interval filled in.
            if (basicOutput.Compressors.Any())
                await _basicSimOutputRepository.SaveAsync(basicOutput);

            return basicOutput;
        }
    }
}
