using System;
using System.Collections.Generic;
using Belranor.AirSuite.Core.ReportingModels;

namespace Belranor.AirSuite.Core.AppDataFiles
{
    /// <summary>
    /// The file of an audit's system points, one per project (its entity is the project).
    /// </summary>
    public class AuditSystemPointsDataFile : IAppDataFile<IList<AuditOutputSystemPoint>>
    {
        /// <summary>
        /// Names the file only, for reading it.
        /// </summary>
        public AuditSystemPointsDataFile(Guid projectId)
            : this(projectId, null)
        {
        }

        public AuditSystemPointsDataFile(Guid projectId, IList<AuditOutputSystemPoint> data)
        {
            ProjectId = projectId;
            Data = data;
        }

        public Guid ProjectId { get; }
        public Guid EntityId => ProjectId;
        public string ProjectSubDirectory => "Audit System Points";
        public IList<AuditOutputSystemPoint> Data { get; }
    }
}
