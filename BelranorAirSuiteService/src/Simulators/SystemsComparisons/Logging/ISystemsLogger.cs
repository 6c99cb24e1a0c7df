/*
 * Logs a project's system comparison asynchronously through a single call.
 */
#region Usings

using System.Threading.Tasks;
using Belranor.AirSuite.Core.AuditModels;

#endregion

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Logging
{
    public interface ISystemsLogger
    {
        Task LogSystemComparisonAsync(Project project);
    }
}
