/*
 * Holds everything needed to simulate one compressed-air system, namely its compressors, shifts,
 * sequencing mode, site and utility, and runs that simulation. EvaluateSystemAsync sends every
 * shift through the output shift factory into a line data file, then builds the comparison output
 * from the cumulative shifts calculator. GetSystemRangePerformancePoints reuses the average
 * running pressure from that output. It spreads each requested flow over pressure-corrected
 * compressors using the sequencing mode, and sums their power in kilowatts. Because of this,
 * EvaluateSystemAsync has to complete before range points are requested. Dispose empties the
 * compressor and shift lists, which are the very list instances the caller passed in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Belranor.AirSuite.Core.SimulatorModels.SystemComparisons;
using Belranor.AirSuite.Core.Units.Flow;
using Belranor.AirSuite.Core.Units.Power;
using Belranor.AirSuite.Service.Services.Calculators;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Calculators.CompressorDischargePressures;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Calculators.DemandCosts;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Calculators.CompressorPowers;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.Compressors;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.Sites;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.Utilities;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Systems;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.Shifts;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.SequenceModes;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Compressors;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Sequencing;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Systems.Shifts;


namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.Systems
{
    public class SystemComparisonInput : ISystemComparisonInput, IDisposable
    {

        private readonly Core.SimulatorModels.SystemComparisons.SimulatorSystem _system;
        private readonly IAmbientPressureCalculator _ambientPressureCalculator;
        private readonly IOutputSystemShiftFactory _outputSystemShiftFactory;
        private readonly IDischargePressureCalculator _dischargePressureCalculator;
        private readonly decimal _lifeCycleYears;
        private readonly IDemandCostCalculator _demandCostCalculator;
        private readonly IPowerCalculator _powerCalculator;
        /// <summary>
        /// Set only by EvaluateSystemAsync. It stays null until then, and
        /// GetSystemRangePerformancePoints reads it without a check.
        /// </summary>
        private SystemComparisonOutput _systemComparisonOutput;
        private readonly ICumulativeShiftsCalculator _cumulativeShiftsCalculator;
        private readonly AppDataFiles.IAppLineDataFileService<Core.Simulators.SystemComparisons.Output.OutputSystemShift> _dataFileService;
        private readonly IShiftSummaryService _shiftSummaryService;


        public SystemComparisonInput(
            Guid projectId,
            Core.SimulatorModels.SystemComparisons.SimulatorSystem system,
            IList<ISystemCompressorInput> compressors,
            IList<ISystemShiftInput> shifts,
            ISequencingModeInput mode,
            ISystemSiteInput site,
            ISystemUtilityInput utility,
            IAmbientPressureCalculator ambientPressureCalculator,
            IOutputSystemShiftFactory outputSystemShiftFactory,
            IDischargePressureCalculator dischargePressureCalculator,
            decimal lifeCycleYears,
            IDemandCostCalculator demandCostCalculator,
            IFlow totalStandardRatedFlow,
            IPowerCalculator powerCalculator,
            ICumulativeShiftsCalculator cumulativeShiftsCalculator,
            AppDataFiles.IAppLineDataFileService<Core.Simulators.SystemComparisons.Output.OutputSystemShift> dataFileService,
            IShiftSummaryService shiftSummaryService)
        {
            ProjectId = projectId;
            Compressors = compressors;
            Shifts = shifts;
            Mode = mode;
            Site = site;
            Utility = utility;
            TotalStandardRatedFlow = totalStandardRatedFlow;
            _powerCalculator = powerCalculator;
            _cumulativeShiftsCalculator = cumulativeShiftsCalculator;
            _dataFileService = dataFileService;
            _shiftSummaryService = shiftSummaryService;
            _system = system;
            _ambientPressureCalculator = ambientPressureCalculator;
            _outputSystemShiftFactory = outputSystemShiftFactory;
            _dischargePressureCalculator = dischargePressureCalculator;
            _lifeCycleYears = lifeCycleYears;
            _demandCostCalculator = demandCostCalculator;
        }

        public Guid ProjectId { get; }
        public Guid SystemId => _system.Id;
        public IList<ISystemCompressorInput> Compressors { get; }
        public IList<ISystemShiftInput> Shifts { get; }
        public ISequencingModeInput Mode { get; }
        public ISystemSiteInput Site { get; }
        public ISystemUtilityInput Utility { get; }
        public IFlow TotalStandardRatedFlow { get; }


        public async Task<ISystemComparisonOutput> EvaluateSystemAsync()
        {
            // Total rated flow in acfm, summed over every compressor input. It is passed to each
            // shift evaluation.
            var totalActualRatedFlow = Compressors.Sum(x => x.GetRatedFlowAcfm());
            // Atmospheric pressure is derived from site elevation here rather than taken from a
            // stored site value.
            var ambientAtmosphericPressure = _ambientPressureCalculator.CalculateAmbientAtmosphericPressure(Site.Elevation);
            // The calculator is given the system and services before any shift is evaluated. It is
            // read only after the output file is closed.
            _cumulativeShiftsCalculator.SetSystem(ProjectId, _system, _demandCostCalculator, _shiftSummaryService);

            var outputLineDataFile = new OutputSystemShiftLineDataFile(ProjectId, SystemId);
            // The file must be initialized before the loop and is closed after it. Each shift
            // evaluation receives the same file.
            _dataFileService.InitializeFile(outputLineDataFile);

            foreach (var shift in Shifts)
                _outputSystemShiftFactory.EvaluateShift(outputLineDataFile, shift, totalActualRatedFlow, ambientAtmosphericPressure, Mode, Site, Utility, Compressors, _dischargePressureCalculator);

            _dataFileService.CloseFile();
            // Cumulative results are read after the file is closed.
            var cumulativeShiftsOutput = _cumulativeShiftsCalculator.GetCumulativeShiftsOutput();

            _systemComparisonOutput = new SystemComparisonOutput(
                ProjectId, _system, _lifeCycleYears, cumulativeShiftsOutput);

            return _systemComparisonOutput;
        }

        /// <summary>
        /// Returns a single flow point, the system's total standard rated flow in scfm.
        /// </summary>
        public IList<decimal> GetRangeFlowPoints()
        {
            return new List<decimal> { TotalStandardRatedFlow.GetValueAsScfm() };
        }

        public IList<Core.Simulators.SystemComparisons.Output.SystemRangePerformancePoint> GetSystemRangePerformancePoints(IList<decimal> flows)
        {
            var performancePoints = new List<Core.Simulators.SystemComparisons.Output.SystemRangePerformancePoint>();
            // By default, every compressor is corrected at the system's average running pressure
            // from the last evaluation.
            var averageRunningPressureAsStandard = new Core.Units.Pressure.PressurePoundsPerSquareInch(_systemComparisonOutput.AverageRunningPressure);
    
            foreach (var flow in flows)
            {
                // Flows above the total rated scfm are skipped. For example, with 500 scfm rated,
                // requests of 400 and 600 yield only the 400 point.
                if (flow > TotalStandardRatedFlow.GetValueAsScfm())
                {
                    continue;
                }
                var flowAcfm = new Core.Units.Flow.FlowAcfm(flow);
                var compressors = new List<CorrectedShiftCompressor>();
                foreach (var physicalCompressor in Compressors)
                {
                    // Under manual shift override, each compressor instead uses the midpoint of
                    // its own load and unload pressures. For example, 100 and 110 psi give 105
                    // psi.
                    if (_system.ShiftSet.IsShiftManualOverride)
                    {
                        averageRunningPressureAsStandard = new Core.Units.Pressure.PressurePoundsPerSquareInch(
                            (physicalCompressor.LoadPressure.GetValueAsStandard() + physicalCompressor.UnloadPressure.GetValueAsStandard()) / 2);
                    }
                    var correctedRatedFlow = physicalCompressor.CorrectRatedFlow(averageRunningPressureAsStandard);
                    // The same pressure is passed for both pressure arguments of the corrected
                    // compressor.
                    var correctedShiftCompressor = new CorrectedShiftCompressor(physicalCompressor, averageRunningPressureAsStandard, averageRunningPressureAsStandard, correctedRatedFlow);
                    compressors.Add(correctedShiftCompressor);
                }

                // The sequencing mode decides how the requested flow is split across the corrected
                // compressors.
                var distributedCompressors = Mode.DistributeFlow(flowAcfm, compressors);
                //calculate power
                var powerInKw = new List<decimal>();
                foreach (var distributedCompressor in distributedCompressors)
                {
                    var power = _powerCalculator.Calculate(distributedCompressor.DistributedFlow, distributedCompressor.CorrectedRatedFlow, distributedCompressor.CorrectedDischargePressure, distributedCompressor, Site);
                    // A compressor computed at zero power may still draw unload power, depending
                    // on its role in the mode.
                    if (power.Value == 0)
                    {
                        power = GetAdjustedUnloadPower(distributedCompressor);
                    }
                    powerInKw.Add(power.GetValueAsKiloWatts());
                }
                // The point's power is the kilowatt sum over all distributed compressors.
                var sum = powerInKw.Sum();
                var performancePoint = new Core.Simulators.SystemComparisons.Output.SystemRangePerformancePoint(
                    _system.Id, ProjectId, _system.Name,_system.Index,
                    flow, sum);
                performancePoints.Add(performancePoint);
            }

            return performancePoints;
        }

        /// <summary>
        /// Returns RatedUnloadPower as kilowatts for the roles named below, and 0 kW for every
        /// other compressor.
        /// </summary>
        private IPower GetAdjustedUnloadPower(DistributedFlowShiftCompressor distributedFlowShiftCompressor)
        {
            // trim compressor, first compressor in machine order mode, or any compressor in load share mode
            if ((distributedFlowShiftCompressor.IsTrim) ||
                (distributedFlowShiftCompressor.Index == 0 && Mode is MachineOrderMode) || Mode is LoadShareMode)
            {
                return new Core.Units.Power.PowerKiloWatts(distributedFlowShiftCompressor.RatedUnloadPower);
            }

            //other compressors, no need to make adjustment
            return new Core.Units.Power.PowerKiloWatts(0);
        }
        /// <summary>
        /// Clears the caller's own compressor and shift lists, since the constructor stored them
        /// without copying. After this, the instance has nothing left to evaluate.
        /// </summary>
        public void Dispose()
        {
            Compressors.Clear();
            Shifts.Clear();
        }
    }
}
