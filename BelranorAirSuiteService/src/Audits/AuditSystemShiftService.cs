/*
 * Saves an audit system shift through the unit of work's shift repository, and disposes the unit
 * of work when the service is disposed.
 */
using System.Threading.Tasks;
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Repository.Data;

namespace Belranor.AirSuite.Service.Audits
{
    public class AuditSystemShiftService : IAuditSystemShiftService
    {
        private readonly IUnitOfWork _unitOfWork;

        public AuditSystemShiftService(IUnitOfWork unitOfWork)
        {
            _unitOfWork = unitOfWork;
        }

        public async Task SaveAsync(AuditSystemShift shift)
        {
            await _unitOfWork.AuditSystemShifts.SaveAsync(shift);
        }

        public void Dispose()
        {
            // The null-conditional call skips disposal when no unit of work was supplied.
            _unitOfWork?.Dispose();
        }
    }
}
