using System;

namespace Belranor.AirSuite.Core.AppDataFiles
{
    /// <summary>
    /// Names a project's file of JSON lines in the program data folder:
    /// Data\Projects\{ProjectId}\{ProjectSubDirectory}\{EntityId}.json.
    /// </summary>
    public interface IAppLineDataFile
    {
        Guid ProjectId { get; }
        string EntityId { get; }
        string ProjectSubDirectory { get; }
    }
}
