/*
 * Builds the compressor detail rows for one simulator's basic comparison. Get parses the simulator
 * id and loads the simulator, its comparison, the comparison's compressors and their specs in one
 * untracked query. It then passes the comparison to FormatResults. FormatResults takes the
 * compressors in CompressorIndex order, matches each one to its summary in the first comparison
 * output, and copies specs and comparison-wide pressures into a CompressorDetail. An unknown
 * simulator, or one without a comparison, yields an empty list.
 */
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Core.ReportingModels;
using Belranor.AirSuite.Core.SimulatorModels;
using Belranor.AirSuite.Repository.Data;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Entity;
using System.Linq;

namespace Belranor.AirSuite.Reporting.Simulators.Tables
{
    /// <summary>
    /// Lets designer data-source tools list this class as a selectable object source.
    /// </summary>
    [DataObject]
    public class CompressorDetails
    {
        /// <summary>
        /// Created anew on each Get call and kept in this field.
        /// </summary>
        private BelranorDataContext _context;

        /// <summary>
        /// Exposed as a Select method, but not as the default one.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public IList<CompressorDetail> Get(string simulatorId)
        {
            IList<CompressorDetail> results = new List<CompressorDetail>();
            // Guid.Parse throws FormatException on a malformed id, before any database work
            // happens.
            var comparisonGuid = Guid.Parse(simulatorId);

            _context = new BelranorDataContext();
            // The Include path eagerly loads compressors and their specs so that FormatResults can
            // read CompressorSpecs on each compressor.
            var simulator = _context.Simulators.Include(p => p.BasicComparison.Compressors.Select(c => c.CompressorSpecs)).AsNoTracking().FirstOrDefault(s => s.Id == comparisonGuid);

            if (simulator != null)
            {
                var comparison = simulator.BasicComparison;

                if (comparison != null)
                {
                    // The context is still open while formatting runs and is disposed only
                    // afterwards.
                    results = FormatResults(comparison);

                    _context.Dispose();
                }
            }
            return results;
        }

        private IList<CompressorDetail> FormatResults(SimulatorBasicComparison comparison)
        {
            var compressorResults = new List<CompressorDetail>();
            // The empty default keeps the lookup below valid when the comparison has no output.
            IEnumerable<BasicComparisonOutputCompressorSummary> compressorSummaries = new List<BasicComparisonOutputCompressorSummary>();
            // Only the first output's summaries are used, and any later outputs are ignored.
            var output = comparison.Outputs.FirstOrDefault();
            if (output != null)
                compressorSummaries = output.Compressors;

            comparison.Compressors.OrderBy(x => x.CompressorIndex).ToList().ForEach(compressor =>
            {
                // Matches on compressor id, and a missing match leaves the summary null so the
                // cost and zero-flow fields fall back to 0.
                var compressorSummary = compressorSummaries.FirstOrDefault(c => c.CompressorId == compressor.Id);

                // Example: load 100 and unload 110 give SystemPressure 105 and LoadDelta 10, while
                // package 75 with capacity 300 gives RatedEfficiency 75 / 3 = 25.00.
                compressorResults.Add(new CompressorDetail
                {
                    ColorIndex = compressor.CompressorIndex,
                    CompressorId = compressor.Id,
                    Name = compressor.Name,
                    Manufacturer = compressor.Manufacturer,
                    Model = compressor.ModelNumber,
                    Type = compressor.Type,
                    IsDryer = compressor.Type == "Dryer",
                    ControlType = compressor.ControlType,
                    PowerUnit = "KW",
                    NominalHp = compressor.NominalHp,
                    RatedPackagePower = compressor.CompressorSpecs.RatedPackage,
                    RatedFullLoadFlow = compressor.CompressorSpecs.RatedFullLoadCapacity,
                    FullLoadOperatingPressure = compressor.CompressorSpecs.RatedFullLoadPressure,
                    RatedEfficiency = Math.Round(compressor.CompressorSpecs.RatedPackage / (compressor.CompressorSpecs.RatedFullLoadCapacity / 100), 2),
                    SystemVolume = comparison.SystemVolume,
                    SystemPressure = (comparison.LoadPressure + comparison.UnloadPressure) / 2,
                    ControlCurveType = "Generic",
                    CoolingType = "Air Cooled",
                    Stages = compressor.Stages,
                    MainMotorEfficiency = compressor.CompressorSpecs.MainMotorEfficiency,
                    AuxPower = compressor.CompressorSpecs.AuxPower,
                    FanMotorEfficiency = compressor.CompressorSpecs.FanMotorEfficiency,
                    RatedPowerAtZeroFlow = compressorSummary != null ? compressorSummary.PowerAtZeroFlow : 0,
                    UnloadPowerPercent = compressor.CompressorSpecs.RatedUnloadPercent,
                    LoadPressure = comparison.LoadPressure,
                    UnLoadPressure = comparison.UnloadPressure,
                    LoadDelta = comparison.UnloadPressure - comparison.LoadPressure,
                    BlowdownCycleTime = compressor.CompressorSpecs.BlowDownTime,
                    CagiDataSheetDate = DateTime.Now,
                    Color = compressor.Color,
                    IncludeAnnualCost = comparison.IncludeAnnualCost,
                    AnnualCost = compressorSummary?.AnnualCost ?? 0,
                    IsNotApplicableAnnualCost = compressorSummary?.AnnualCost == Core.DefaultDecimal.UnsetValue
                });
            });

            // Returns one row per compressor in the comparison, ordered by CompressorIndex.
            return compressorResults;
        }
    }
}
