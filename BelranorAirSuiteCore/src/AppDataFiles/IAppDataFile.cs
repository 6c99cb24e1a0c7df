using System;

namespace Belranor.AirSuite.Core.AppDataFiles
{
    /// <summary>
    /// A JSON file of a project's data in the program data folder: it is stored as
    /// Data\Projects\{ProjectId}\{ProjectSubDirectory}\{EntityId}.json and holds Data.
    /// </summary>
    public interface IAppDataFile<T>
    {
        Guid ProjectId { get; }
        Guid EntityId { get; }
        string ProjectSubDirectory { get; }
        T Data { get; }
    }
}
