/*
 * Turns one shift's input into a written output line for a compressed-air system simulation.
 * Required flow is compared with system capacity to choose a discharge pressure correction, and
 * each input compressor is corrected with it. The sequencing mode then splits the shift's required
 * flow across the corrected compressors, and each share becomes an output compressor. Their cost,
 * power, flow and pressure are totalled or averaged into one shift output. That output goes to an
 * injected cumulative calculator and then to an injected line data file, so repeated calls for
 * each shift feed the same instances.
 */
using System.Collections.Generic;
using System.Linq;
using Belranor.AirSuite.Core.Simulators.SystemComparisons.Output;
using Belranor.AirSuite.Service.AppDataFiles;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Calculators.CompressorDischargePressureCorrections;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Calculators.CompressorDischargePressures;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Compressors;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.Compressors;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.SequenceModes;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.Shifts;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.Sites;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.Utilities;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Systems;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Systems.Shifts;
using Belranor.AirSuite.Service.Units;

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Factories
{
    /// <summary>
    /// Simulates one shift: corrects the compressors for pressure, hands out the required flow by
    /// sequencing mode, totals the results, then records the output.
    /// </summary>
    public class OutputSystemShiftFactory : IOutputSystemShiftFactory
    {
        /// <summary>
        /// These collaborators are set once in the constructor and reused by every EvaluateShift
        /// call, so all shifts evaluated by one instance reach the same calculator and data file.
        /// </summary>
        private readonly IPressureCorrectionFactory _pressureCorrectionFactory;
        private readonly ICorrectedShiftCompressorFactory _correctedShiftCompressorFactory;
        private readonly IOutputShiftCompressorFactory _outputShiftCompressorFactory;
        private readonly IAppLineDataFileService<OutputSystemShift> _dataFileService;
        private readonly ICumulativeShiftsCalculator _cumulativeShiftsCalculator;
        private readonly IScfmFromAcfmConverter _scfmFromAcfmConverter;

        public OutputSystemShiftFactory(
            IPressureCorrectionFactory pressureCorrectionFactory,
            ICorrectedShiftCompressorFactory correctedShiftCompressorFactory,
            IOutputShiftCompressorFactory outputShiftCompressorFactory,
            IAppLineDataFileService<OutputSystemShift> dataFileService,
            ICumulativeShiftsCalculator cumulativeShiftsCalculator,
            IScfmFromAcfmConverter scfmFromAcfmConverter)
        {
            _pressureCorrectionFactory = pressureCorrectionFactory;
            _correctedShiftCompressorFactory = correctedShiftCompressorFactory;
            _outputShiftCompressorFactory = outputShiftCompressorFactory;
            _dataFileService = dataFileService;
            _cumulativeShiftsCalculator = cumulativeShiftsCalculator;
            _scfmFromAcfmConverter = scfmFromAcfmConverter;
        }

        /// <summary>
        /// Runs the whole pipeline for one shift and returns nothing; its result can only be seen
        /// through the cumulative calculator and the appended file line.
        /// </summary>
        public void EvaluateShift(OutputSystemShiftLineDataFile fileHeader, ISystemShiftInput shift, decimal systemCapacity, decimal ambientPressure, ISequencingModeInput mode, ISystemSiteInput site, ISystemUtilityInput utility, IList<ISystemCompressorInput> compressors, IDischargePressureCalculator dischargePressureCalculator)
        {
            // A control gap means demand is above system capacity. It picks the pressure
            // correction, which then feeds every corrected compressor.
            bool isControlGap = shift.GetRequiredFlowAcfm() > systemCapacity;
            // For example, 1200 ACFM against a capacity of 1000 counts as a gap, while 1000
            // against 1000 does not, because the test is strictly greater than.
            IDischargePressureCorrection pressureCorrection = _pressureCorrectionFactory.GetPressureCorrectionCalculator(isControlGap, systemCapacity, shift.GetRequiredFlowAcfm(), ambientPressure);
            // ToList runs the factory once per input compressor, so the mode gets a fixed list and
            // later enumeration does not build new corrected compressors.
            IList<CorrectedShiftCompressor> correctedCompressors = compressors.Select(x => _correctedShiftCompressorFactory.GetCompressor(shift, x, pressureCorrection, dischargePressureCalculator)).ToList();
            // The mode's flow split is mapped straight into output compressors, so all the totals
            // below come from the distributed flow rather than from the required flow.
            IList<OutputShiftCompressor> distributedCompressors = mode.DistributeFlow(shift.RequiredFlow, correctedCompressors)
                .Select(x => _outputShiftCompressorFactory.GetCompressor(shift, x, site, utility)).ToList();
            // These totals cover only the compressors returned by the mode. If it returns none,
            // each Sum gives zero.
            decimal totalCost = distributedCompressors.Sum(x => x.AnnualCost);
            decimal totalPowerKW = distributedCompressors.Sum(x => x.Power.GetValueAsKiloWatts());
            decimal totalPowerHP = distributedCompressors.Sum(x => x.Power.GetValueAsHorsePower());
            // Distributed flow is summed from the compressors, while required flow comes from the
            // shift, so the output holds both figures independently.
            decimal totalDistributedFlowAcfm = distributedCompressors.Sum(x => x.DistributedFlow);
            decimal totalDistributedFlowScfm = distributedCompressors.Sum(x => x.DistributedFlowScfm);
            decimal requiredFlowAcfm = shift.RequiredFlow.GetValueAsAcfm();
            // Required SCFM is converted here using the site, while distributed SCFM is the sum of
            // each compressor's own value.
            decimal requiredFlowScfm = _scfmFromAcfmConverter.Convert(requiredFlowAcfm, site);
            // A system with no running compressor averages to zero.
            decimal avgDischargePressure = distributedCompressors.Select(x => x.DischargePressure).DefaultIfEmpty().Average();
            // Index, annual hours, duration and the audit shift pass straight through from the
            // input next to the computed totals.
            var shiftOutput = new OutputSystemShift(distributedCompressors,
                shift.Index,
                totalCost,
                totalPowerKW,
                totalPowerHP,
                totalDistributedFlowAcfm,
                totalDistributedFlowScfm,
                requiredFlowAcfm,
                requiredFlowScfm,
                avgDischargePressure,
                shift.AnnualHours,
                shift.ShiftDurationSeconds,
                shift.AuditSystemShift);
            // The cumulative totals are updated before the line is written to file. Both get the
            // same output object.
            _cumulativeShiftsCalculator.UpdateCumulativeValues(shiftOutput);
            // Because the append follows the update, an exception thrown by the update means no
            // line is written for this shift.
            _dataFileService.AppendLine(shiftOutput);
        }
    }
}
