/*
 * Contract for saving a project's system-level output points together with the sample rate and log
 * start of the logged data.
 */
using System;
using System.Collections.Generic;
using Belranor.AirSuite.Core.ReportingModels;
using System.Threading.Tasks;

namespace Belranor.AirSuite.Service.Audits
{
    public interface IAuditOutputSystemPointService : IDisposable
    {
        Task SaveAsync(IList<AuditOutputSystemPoint> points, Guid projectId, int sampleRate, DateTime logStart);
    }
}
