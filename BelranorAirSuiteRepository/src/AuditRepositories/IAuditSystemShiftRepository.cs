/*
 * Contract for AuditSystemShift storage: the generic IRepository members plus a list lookup by
 * project id, exposed on IUnitOfWork as AuditSystemShifts.
 */
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Repository.Interfaces;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Belranor.AirSuite.Repository.AuditRepositories
{
    public interface IAuditSystemShiftRepository : IRepository<AuditSystemShift>
    {
        Task<IList<AuditSystemShift>> GetAsyncByProjectId(Guid projectId);
    }
}
