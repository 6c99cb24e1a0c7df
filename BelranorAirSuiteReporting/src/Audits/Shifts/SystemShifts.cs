/*
 * Loads a project's system shifts, ordered by Index, for use as a data source. The one-argument
 * Get creates a data context and delegates to the overload, which also keeps the list in Results.
 */
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Repository.Data;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Belranor.AirSuite.Reporting.Audits.Shifts
{
    [DataObject]
    public class SystemShifts
    {
        public IList<AuditSystemShift> Results { get; set; }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public IList<AuditSystemShift> Get(string projectId)
        {
            BelranorDataContext context = new BelranorDataContext();
            return Get(projectId, context);
        }

        public IList<AuditSystemShift> Get(string projectId, BelranorDataContext context)
        {
            // A malformed projectId throws FormatException here, so no query is sent.
            Guid guidProjectId = new Guid(projectId);
            this.Results = context.AuditSystemShifts
                .Where<AuditSystemShift>(x => x.ProjectId == guidProjectId)
                .OrderBy<AuditSystemShift, int>(x => x.Index)
                .ToList<AuditSystemShift>();

            return Results;
        }
    }
}
