using System;

namespace Belranor.AirSuite.Core.Simulators.SystemComparisons.Output
{
    /// <summary>
    /// One bar of a system's life-cycle cost chart, not an entity: a cost category (by its
    /// number, so bars of two systems pair up) and its amount over the life cycle.
    /// </summary>
    public class LifeCycleCostComparison
    {
        public LifeCycleCostComparison(Guid systemId, int sortIndex, string systemName, string costName, decimal cost, bool isBaseSystem)
        {
            SystemId = systemId;
            SortIndex = sortIndex;
            SystemName = systemName;
            CostName = costName;
            Cost = cost;
            IsBaseSystem = isBaseSystem;
        }

        public Guid SystemId { get; }
        public int SortIndex { get; }
        public string SystemName { get; }
        public string CostName { get; }
        public decimal Cost { get; }
        public bool IsBaseSystem { get; }
    }
}
