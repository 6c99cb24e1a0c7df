/*
 * Contract for BasicComparisonOutputCompressorSummary storage; its SaveAsync matches the inherited
 * signature, so one implementation covers both.
 */
using Belranor.AirSuite.Core.ReportingModels;
using System.Threading.Tasks;

namespace Belranor.AirSuite.Repository.Interfaces
{
    public interface IBasicSimOutputCompressorRepository : IRepository<BasicComparisonOutputCompressorSummary>
    {
        Task SaveAsync(BasicComparisonOutputCompressorSummary entity);
    }
}
