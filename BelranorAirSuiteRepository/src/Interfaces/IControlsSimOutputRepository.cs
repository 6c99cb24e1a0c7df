using Belranor.AirSuite.Core.ReportingModels;

namespace Belranor.AirSuite.Repository.Interfaces
{
    /// <summary>
    /// Output summaries of controls comparisons; saving one replaces the comparison's earlier output.
    /// </summary>
    public interface IControlsSimOutputRepository : IRepository<ControlComparisonOutputSummary>
    {
    }
}
