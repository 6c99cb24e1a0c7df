/*
 * Locates stored output system shift line data for one entity of a project, filed under a fixed
 * "Output System Shifts" subdirectory with the entity id kept as a string.
 */
using System;
using Belranor.AirSuite.Core.AppDataFiles;

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Systems.Shifts
{
    public class OutputSystemShiftLineDataFile : IAppLineDataFile
    {
        public Guid ProjectId { get; }
        public string EntityId { get; }

        public string ProjectSubDirectory => "Output System Shifts";

        public OutputSystemShiftLineDataFile(Guid projectId, Guid entityId)
        {
            ProjectId = projectId;
            EntityId = entityId.ToString();
        }
    }
}
