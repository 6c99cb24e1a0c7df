using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Repository.Interfaces;

namespace Belranor.AirSuite.Repository.SimulatorRepositories
{
    /// <summary>
    /// Shift summaries of the systems in a system comparison's output.
    /// </summary>
    public interface ISystemShiftSummaryRepository : IRepository<SystemShiftSummary>
    {
    }
}
