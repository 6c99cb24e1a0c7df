/*
 * Declares an async load of audit output system points for a project Guid, a synchronous GetCached
 * that reads them back, and a ClearCache with no arguments.
 */
#region Usings

using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Belranor.AirSuite.Core.ReportingModels;

#endregion

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.Shifts
{
    public interface IAuditOutputSystemPointCache
    {
        IList<AuditOutputSystemPoint> GetCached(Guid projectId);
        Task LoadAsync(Guid projectId);
        void ClearCache();
    }
}
