/*
 * Supplies comparison input for a system whose figures come from a stored audit instead of from a
 * shift simulation. EvaluateSystemAsync fetches shift summaries from the injected service and
 * wraps them, together with the audit summary totals, into the output. GetRangeFlowPoints fills a
 * private flow-to-power map and returns the flows. GetSystemRangePerformancePoints reads powers
 * back from that map, so it yields points only after GetRangeFlowPoints has run on the same
 * instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Core.ReportingModels;
using Belranor.AirSuite.Core.Simulators.SystemComparisons.Output;
using Belranor.AirSuite.Core.SimulatorModels.SystemComparisons;
using Belranor.AirSuite.Core.Units.Flow;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.Compressors;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.Sites;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.Utilities;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Systems;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Systems.Shifts;

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.Systems
{
    public class LockedSystemComparisonInput : ISystemComparisonInput, IDisposable
    {
        private readonly SimulatorSystem _system;
        private readonly AuditOutputSystemSummary _auditSummary;
        private readonly IList<AuditSystemShift> _auditShifts;
        private readonly decimal _lifeCycleYears;
        /// <summary>
        /// Keyed by flow. It is filled only by GetRangeFlowPoints and read only by
        /// GetSystemRangePerformancePoints.
        /// </summary>
        private readonly IDictionary<decimal, decimal> _rangePoints;

        /// <summary>
        /// Holds the latest result of EvaluateSystemAsync, and each call replaces it.
        /// </summary>
        private ISystemComparisonOutput _systemComparisonOutput;
        private ILockedShiftSummaryService _lockedShiftSummaryService;

        public LockedSystemComparisonInput(Guid projectId,
            SimulatorSystem system,
            IList<ISystemCompressorInput> compressors,
            ISystemSiteInput site,
            ISystemUtilityInput utility,
            AuditOutputSystemSummary auditSummary,
            IList<AuditSystemShift> auditShifts,
            decimal lifeCycleYears,
            IFlow totalStandardRatedFlow,
            ILockedShiftSummaryService lockedShiftSummaryService)
        {
            ProjectId = projectId;
            Compressors = compressors;
            Site = site;
            Utility = utility;
            TotalStandardRatedFlow = totalStandardRatedFlow;
            _lockedShiftSummaryService = lockedShiftSummaryService;
            _system = system;
            _auditSummary = auditSummary;
            _auditShifts = auditShifts;
            _lifeCycleYears = lifeCycleYears;
            _rangePoints = new Dictionary<decimal, decimal>();
        }

        public Guid ProjectId { get; }
        public Guid SystemId => _system.Id;
        public IList<ISystemCompressorInput> Compressors { get; }
        public ISystemSiteInput Site { get; }
        public ISystemUtilityInput Utility { get; }
        public IFlow TotalStandardRatedFlow { get; }

        public async Task<ISystemComparisonOutput> EvaluateSystemAsync()
        {
            // Shift summaries are looked up by project and system id. Every other output figure
            // comes straight from the audit summary given to the constructor.
            var shiftSummaries = await _lockedShiftSummaryService.CalculateShiftSummariesAsync(ProjectId, _system.Id);
            _systemComparisonOutput = new LockedSystemComparisonOutput(ProjectId, _system,
                _auditSummary.TotalAnnualKiloWattHours,
                _auditSummary.EnergyAnnualCost,
                _auditSummary.DemandAnnualCost,
                _auditSummary.MaximumDemand,
                _lifeCycleYears,
                _auditSummary.AveragePower,
                _auditSummary.AverageFlow,
                _auditSummary.AveragePressure,
                _auditSummary.AnnualRunningHours,
                shiftSummaries);

            return _systemComparisonOutput;
        }

        public IList<decimal> GetRangeFlowPoints()
        {
            // This Add has no key check. A second call on the same instance throws
            // ArgumentException because the key is already present, so call this once per
            // instance.
            _rangePoints.Add(_auditSummary.RunningMinimumFlow, _auditSummary.RunningMinimumPower);

            if (!_rangePoints.ContainsKey(_auditSummary.AverageFlow))
            {
                _rangePoints.Add(_auditSummary.AverageFlow, _auditSummary.AveragePower);
            }
            if (!_rangePoints.ContainsKey(_auditSummary.MaximumFlow))
            {
                _rangePoints.Add(_auditSummary.MaximumFlow, _auditSummary.MaximumPower);
            }
            // The three summary flows are always returned, even when equal. Example: running
            // minimum 100 at power 50 and average 100 at power 60 give flows [100, 100, max] while
            // the map keeps 100 -> 50, so both points later report power 50.
            var flows = new List<decimal> { _auditSummary.RunningMinimumFlow, _auditSummary.AverageFlow, _auditSummary.MaximumFlow };
            foreach (var auditShift in _auditShifts)
            {
                // A shift with zero or negative flow adds nothing. So does a shift whose flow is
                // already in the map, which drops a later shift that repeats an earlier shift's
                // flow.
                if (auditShift.AverageFlow > 0 && !_rangePoints.ContainsKey(auditShift.AverageFlow))
                {
                    flows.Add(auditShift.AverageFlow);
                    _rangePoints.Add(auditShift.AverageFlow, auditShift.AveragePower);
                }
            }
            return flows;
        }

        public IList<SystemRangePerformancePoint> GetSystemRangePerformancePoints(IList<decimal> flows)
        {
            var rangePoints = new List<SystemRangePerformancePoint>();
            foreach (var flow in flows)
            {
                // Flows with no map entry are skipped without error, and repeated flows yield
                // repeated points.
                if (_rangePoints.ContainsKey(flow))
                {
                    var power = _rangePoints[flow];
                    var rangePoint = new SystemRangePerformancePoint(_system.Id, ProjectId, _system.Name, _system.Index,
                        flow, power);
                    rangePoints.Add(rangePoint);
                }
            }
            return rangePoints;
        }

        public void Dispose()
        {
            // Compressors is the same list the constructor received, so this empties the caller's
            // compressor list too.
            Compressors.Clear();
        }
    }
}
