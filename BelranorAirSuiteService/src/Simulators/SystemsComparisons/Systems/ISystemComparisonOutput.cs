/*
 * Declares a read-only, disposable view of one system's comparison results: its system and project
 * ids, cost and energy totals, average pressure, and whether it is the base system.
 */
using System;

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Systems
{
    public interface ISystemComparisonOutput : IDisposable
    {
        Guid SystemId { get; }
        decimal AnnualMaintenanceCosts { get; }
        decimal OtherAnnualCosts { get; }
        decimal AnnualKiloWattHours { get; }
        decimal DemandCost { get; }
        decimal EnergyCost { get; }
        decimal OneTimeCosts { get; }
        decimal AnnualCost { get; }
        Guid ProjectId { get; }
        bool IsBaseSystem { get; }
        decimal AveragePressure { get; }
    }
}
