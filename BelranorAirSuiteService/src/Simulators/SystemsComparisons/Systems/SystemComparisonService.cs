/*
 * Recomputes and saves a project's system comparison results. The run first loads the audit point
 * cache if any active system uses audit shift data, then deletes earlier outputs. It evaluates the
 * base system, then each other active system that has an active compressor, and saves each output
 * with a payback measured against the base. Shared collaborators carry state across the run: the
 * range performance calculator is initialized once, gathers flow points from every evaluated
 * system and saves them at the end. The pressure correction factory is cleared before each system,
 * and the cache is cleared last.
 */
using Belranor.AirSuite.Core.Simulators.SystemComparisons;
using Belranor.AirSuite.Core.SimulatorModels.SystemComparisons;
using Belranor.AirSuite.Repository.Interfaces;
using Belranor.AirSuite.Repository.SimulatorRepositories;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.Shifts;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.Systems;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Calculators.RangePerformancePoints;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Calculators.CompressorDischargePressureCorrections;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Calculators.Payback;
using Belranor.AirSuite.Core.Simulators.SystemComparisons.Output;

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Systems
{
    public class SystemComparisonService : ISystemComparisonService
    {
        private readonly ISystemComparisonOutputService _systemComparisonOutputService;
        private readonly ILockedSystemComparisonOutputService _lockedSystemComparisonOutputService;
        private readonly ISystemComparisonInputFactory _inputFactory;
        private readonly ISystemComparisonOutputRepository _repository;
        private readonly IAuditOutputSystemPointCache _cache;
        private readonly IPressureCorrectionFactory _pressureCorrectionFactory;
        private readonly ISimulatorRepository _simulatorRepository;
        private readonly IRangePerformanceCalculator _rangePerformanceCalculator;
        private readonly ISystemComparisonPaybackCalculator _paybackCalculator;

        public SystemComparisonService(
            ISystemComparisonInputFactory inputFactory,
            ISystemComparisonOutputRepository repository,
            IAuditOutputSystemPointCache cache,
            IPressureCorrectionFactory pressureCorrectionFactory,
            ISimulatorRepository simulatorRepository,
            IRangePerformanceCalculator rangePerformanceCalculator,
            ISystemComparisonOutputService systemComparisonOutputService,
            ILockedSystemComparisonOutputService lockedSystemComparisonOutputService,
            ISystemComparisonPaybackCalculator paybackCalculator)
        {
            _inputFactory = inputFactory;
            _repository = repository;
            _cache = cache;
            _pressureCorrectionFactory = pressureCorrectionFactory;
            _simulatorRepository = simulatorRepository;
            _rangePerformanceCalculator = rangePerformanceCalculator;
            _systemComparisonOutputService = systemComparisonOutputService;
            _lockedSystemComparisonOutputService = lockedSystemComparisonOutputService;
            _paybackCalculator = paybackCalculator;
        }

        #region Public Methods

        /// <summary>
        /// This overload reads the project's comparison from the simulator repository and then runs
        /// the full save.
        /// </summary>
        public async Task SaveSystemComparisonsAsync(Guid projectId)
        {
            var comparison = await _simulatorRepository.GetSystemComparisonAsync(projectId);
            await SaveSystemComparisonsAsync(comparison, projectId);
        }

        public async Task SaveSystemComparisonsAsync(SimulatorSystemComparison comparison, Guid projectId)
        {
            // The cache is loaded only when at least one switched-on system takes its shifts from
            // audit data.
            if (comparison.Systems.Any(x => x.IsOn && x.ShiftSet.IsUsingAuditData))
            {
                await _cache.LoadAsync(projectId);
            }

            // Old outputs are deleted before anything new is computed, so if a later step throws,
            // the project keeps only the outputs saved before the failure.
            await _repository.DeleteAsync(projectId);

            // Initialized once per run, before any system adds range flow points in
            // GetSystemComparisonOutputAsync, and saved only after every system has been
            // processed.
            _rangePerformanceCalculator.Initialize();

            // First throws if no system is marked as base. The base system is evaluated even when
            // it is switched off, unlike the other systems.
            var baseSystem = comparison.Systems.First(x => x.IsBaseSystem);

            #region Base System
            var baseSystemComparisonOutput = await GetSystemComparisonOutputAsync(baseSystem, projectId, comparison.LifeCycleYears);
            // The base is saved with a zero payback because it is the reference that the other
            // systems are compared against.
            await SaveSystemComparisonOutputAsync(
                projectId,
                baseSystemComparisonOutput,
                new SystemComparisonPayback(0, 0));
            #endregion Base System

            // Systems that are off, that have no compressor switched on, or that are the base
            // system are skipped.
            foreach (var system in comparison.Systems.Where(x => x.IsOn && x.Compressors.Any(y => y.IsOn) && !x.IsBaseSystem))
            {
                // Each non-base output is disposed as soon as it has been saved.
                using (var comparisonOutput = await GetSystemComparisonOutputAsync(system, projectId, comparison.LifeCycleYears))
                {
                    // Payback compares the base system's annual and one-time costs with this
                    // system's.
                    var payback = _paybackCalculator.CalculatePayback(
                        baseSystemComparisonOutput.AnnualCost,
                        baseSystemComparisonOutput.OneTimeCosts,
                        comparisonOutput.AnnualCost,
                        comparisonOutput.OneTimeCosts);

                    await SaveSystemComparisonOutputAsync(projectId, comparisonOutput, payback);
                }
                
            }

            _rangePerformanceCalculator.SaveRangePerformancePointsAsync();
            _cache.ClearCache();
        }
        #endregion Public Methods

        #region Private Methods
        private async Task<ISystemComparisonOutput> GetSystemComparisonOutputAsync(
            SimulatorSystem system,
            Guid projectId,
            decimal lifeCycleYears)
        {
            // Correction state is cleared at the start of each system's evaluation, so nothing
            // from the previously evaluated system remains.
            _pressureCorrectionFactory.ClearCorrection();

            // Get Input System. Shift by shift inputs for one system.
            var inputSystem = await _inputFactory.GetInputSystemAsync(system, projectId, lifeCycleYears);
            // This system's input flow points are added to the shared range calculator before the
            // system is evaluated.
            _rangePerformanceCalculator.AddRangeFlowPoints(inputSystem);

            // Calculate Shift Outputs and Summations for each shift of the system
            var comparisonOutput = await inputSystem.EvaluateSystemAsync();

            return comparisonOutput;
        }

        private async Task SaveSystemComparisonOutputAsync(
            Guid projectId,
            ISystemComparisonOutput output,
            SystemComparisonPayback payback)
        {
            // The output is dispatched on its runtime type. A SystemComparisonOutput goes to the
            // standard output service and a LockedSystemComparisonOutput goes to the locked
            // service. The standard check comes first, so a type matching both is handled as
            // standard.
            var baseOutput = output as SystemComparisonOutput;
            var lockedOutput = output as LockedSystemComparisonOutput;

            var systems = new List<SystemComparisonOutputSystem>();

            if (baseOutput != null)
            {
                systems.Add(_systemComparisonOutputService.GetOutputSystem(baseOutput, payback));
            }
            else if (lockedOutput != null)
            {
                systems.Add(_lockedSystemComparisonOutputService.GetOutputSystem(lockedOutput, payback));
            }
            else
            {
                // Any other implementation of ISystemComparisonOutput stops the save with this
                // exception.
                throw new NotImplementedException("Unknown output type.");
            }

            // Each call saves a one-element list holding just this system's output.
            await _repository.SaveAsync(projectId, systems);
        }
        #endregion Private Methods
    }
}
