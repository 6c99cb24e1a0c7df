/*
 * Disposable contract for saving one audit system shift asynchronously.
 */
using System;
using Belranor.AirSuite.Core.AuditModels;
using System.Threading.Tasks;

namespace Belranor.AirSuite.Service.Audits
{
    public interface IAuditSystemShiftService : IDisposable
    {
        Task SaveAsync(AuditSystemShift shift);
    }
}
