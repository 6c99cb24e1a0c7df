/*
 * Builds the comparison input for one simulator system, choosing between two kinds. Site
 * conditions are derived first because the standard maximum flow, the compressor inputs and the
 * shifts all depend on them. Systems flagged as locked audit systems read audit shifts and the
 * audit summary from repositories by project id and get a LockedSystemComparisonInput. All others
 * get a SystemComparisonInput with a sequencing mode, shifts and calculators chosen by whether the
 * shift set uses audit data. Several injected services are only passed on to the input they build.
 */
using System.Threading.Tasks;
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Core.Interfaces;
using Belranor.AirSuite.Core.ReportingModels;
using Belranor.AirSuite.Core.Simulators.SystemComparisons.Output;
using Belranor.AirSuite.Core.SimulatorModels.SystemComparisons;
using Belranor.AirSuite.Repository.AuditRepositories;
using Belranor.AirSuite.Repository.Interfaces;
using Belranor.AirSuite.Service.AppDataFiles;
using Belranor.AirSuite.Service.Audits.Sites;
using Belranor.AirSuite.Service.Services.Calculators;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Calculators.CompressorDischargePressures;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Calculators.CompressorPowers;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Calculators.DemandCosts;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Calculators.SystemStandardFlows;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.Compressors;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.SequenceModes;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.Shifts;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.Sites;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.Utilities;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Systems;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Systems.Shifts;

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.Systems
{
    public class SystemComparisonInputFactory : ISystemComparisonInputFactory
    {
        private readonly ISystemCompressorInputFactory _compressorFactory;
        private readonly ISequenceModeInputFactory _sequenceFactory;
        private readonly ISystemUtilityInputFactory _utilityFactory;
        private readonly ISystemSiteInputFactory _siteFactory;
        private readonly ISystemShiftInputFactory _shiftFactory;
        private readonly IAmbientPressureCalculator _pressureCalculator;
        private readonly IOutputSystemShiftFactory _outputSystemShiftFactory;
        private readonly IDischargePressureCalculatorFactory _pressureCalculatorFactory;
        private readonly IAuditOutputSystemSummaryRepository _auditOutputSystemSummaryRepository;
        private readonly IDemandCostCalculatorFactory _demandCostCalculatorFactory;
        private readonly ISiteConditionsFactory _siteConditionsFactory;
        private readonly ISystemStandardFlowCalculator _standardFlowCalculator;
        private readonly IAuditSystemShiftRepository _systemShiftRepository;
        private readonly IPowerCalculator _powerCalculator;
        private readonly ICumulativeShiftsCalculator _cumulativeShiftsCalculator;
        /// <summary>
        /// Passed through unchanged to SystemComparisonInput, as are the ambient pressure
        /// calculator, the output shift factory and the power and cumulative shift calculators.
        /// </summary>
        private readonly IAppLineDataFileService<OutputSystemShift> _dataFileService;
        /// <summary>
        /// Exactly one of these two services goes to each non-locked input, picked by the shift
        /// set's IsUsingAuditData flag.
        /// </summary>
        private readonly IAuditDataShiftSummaryService _auditDataShiftSummaryService;
        private readonly IManualShiftSummaryService _manualShiftSummaryService;
        /// <summary>
        /// Used only for locked audit systems, where it goes to LockedSystemComparisonInput in
        /// place of either service above.
        /// </summary>
        private readonly ILockedShiftSummaryService _lockedShiftSummaryService;

        public SystemComparisonInputFactory(ISystemCompressorInputFactory compressorFactory,
            ISequenceModeInputFactory sequenceFactory,
            ISystemUtilityInputFactory utilityFactory,
            ISystemSiteInputFactory siteFactory,
            ISystemShiftInputFactory shiftFactory,
            IAmbientPressureCalculator pressureCalculator,
            IOutputSystemShiftFactory outputSystemShiftFactory,
            IDischargePressureCalculatorFactory pressureCalculatorFactory,
            IAuditOutputSystemSummaryRepository auditOutputSystemSummaryRepository,
            IDemandCostCalculatorFactory demandCostCalculatorFactory,
            IStandardActualFlowHelper flowHelper,
            ISiteConditionsFactory siteConditionsFactory,
            ISystemStandardFlowCalculator standardFlowCalculator,
            IAuditSystemShiftRepository systemShiftRepository,
            IPowerCalculator powerCalculator,
            ICumulativeShiftsCalculator cumulativeShiftsCalculator,
            IAppLineDataFileService<OutputSystemShift> dataFileService,
            IAuditDataShiftSummaryService auditDataShiftSummaryService,
            IManualShiftSummaryService manualShiftSummaryService,
            ILockedShiftSummaryService lockedShiftSummaryService)
        {
            _compressorFactory = compressorFactory;
            _sequenceFactory = sequenceFactory;
            _utilityFactory = utilityFactory;
            _siteFactory = siteFactory;
            _shiftFactory = shiftFactory;
            _pressureCalculator = pressureCalculator;
            _outputSystemShiftFactory = outputSystemShiftFactory;
            _pressureCalculatorFactory = pressureCalculatorFactory;
            _auditOutputSystemSummaryRepository = auditOutputSystemSummaryRepository;
            _demandCostCalculatorFactory = demandCostCalculatorFactory;
            _siteConditionsFactory = siteConditionsFactory;
            _standardFlowCalculator = standardFlowCalculator;
            _systemShiftRepository = systemShiftRepository;
            _powerCalculator = powerCalculator;
            _cumulativeShiftsCalculator = cumulativeShiftsCalculator;
            _dataFileService = dataFileService;
            _auditDataShiftSummaryService = auditDataShiftSummaryService;
            _manualShiftSummaryService = manualShiftSummaryService;
            _lockedShiftSummaryService = lockedShiftSummaryService;
        }

        /// <summary>
        /// The shared steps run before the locked check, so site, compressor and utility inputs and
        /// the standard flow are built for locked systems too.
        /// </summary>
        public async Task<ISystemComparisonInput> GetInputSystemAsync(SimulatorSystem coreSystem, System.Guid projectId, decimal lifeCycleYears)
        {
            var site = _siteFactory.GetSite(coreSystem.Site);
            // The site is cast to ISite here. A site object that does not implement it throws
            // InvalidCastException before the compressors are built.
            var siteConditions = _siteConditionsFactory.GetSiteConditions((ISite)coreSystem.Site);
            // Standard maximum flow is computed from the core compressors, not from the inputs
            // built on the next line. It becomes the total standard rated flow of whichever input
            // is returned.
            var standard = _standardFlowCalculator.CalculateStandardMaxFlow(coreSystem.Compressors, siteConditions);
            var compressors = _compressorFactory.GetCompressors(coreSystem.Compressors, siteConditions, coreSystem.SystemVolume);
            var utility = _utilityFactory.GetUtility(coreSystem.Utility);

            // Locked systems skip the sequencing mode, shifts and calculators entirely. An unknown
            // sequencing mode name or a missing trim compressor therefore does not fail for them.
            if (coreSystem.IsLockedAuditSystem)
            {
                // Both audit reads are keyed by project id only, not by system id, and their
                // results go unchanged to the locked input.
                var auditShifts =
                    await _systemShiftRepository.GetAsyncByProjectId(projectId);
                var overallSummary = await _auditOutputSystemSummaryRepository.GetByProjectIdAsync(projectId);

                return new LockedSystemComparisonInput(projectId, coreSystem, compressors, site, utility,
                    overallSummary, auditShifts, lifeCycleYears, standard, _lockedShiftSummaryService);
            }
            
            // Throws ArgumentException for an unrecognised mode name. For Selected Trim it needs a
            // compressor flagged as trim.
            var sequenceMode = _sequenceFactory.GetSequenceMode(coreSystem.SequencingMode, compressors);
            // Shifts get the ambient saturated vapour pressure and atmospheric pressure from the
            // same site conditions used for the compressors and standard flow. This keeps every
            // part of the input on one set of ambient values.
            var shifts = await _shiftFactory.GetShiftsAsync(coreSystem.ShiftSet, site, projectId,
                siteConditions.AmbientSaturatedVaporPressure, siteConditions.AmbientAtmosphericPressure);

            // The audit-data flag selects the discharge pressure calculator, the demand cost
            // calculator and the shift summary service alike, so all three follow the same data
            // source.
            var calculator = _pressureCalculatorFactory.GetDischargePressureCalculator(projectId,
                coreSystem.ShiftSet.IsUsingAuditData);
            var demandCostCalculator = _demandCostCalculatorFactory.GetDemandCostCalculator(coreSystem.ShiftSet.IsUsingAuditData);
            // The cast gives the conditional operator a common type. Without it the two service
            // classes share none, and with var there is no target type, so the line would not
            // compile.
            var shiftSummaryService = coreSystem.ShiftSet.IsUsingAuditData
                ? (IShiftSummaryService) _auditDataShiftSummaryService
                : _manualShiftSummaryService;

            // Apart from the chosen mode, shifts, calculators and summary service, this input gets
            // the same project, site, utility, compressor, life-cycle and standard-flow values
            // that the locked branch passes on.
            return new SystemComparisonInput(projectId, coreSystem,
                compressors, shifts, sequenceMode, site, utility,
                _pressureCalculator, _outputSystemShiftFactory, calculator,
                lifeCycleYears, demandCostCalculator, standard, _powerCalculator, _cumulativeShiftsCalculator,
                _dataFileService, shiftSummaryService);
        }
    }
}
