using System;

namespace Belranor.AirSuite.Core.Interfaces
{
    /// <summary>
    /// A utility's name and its energy and demand rates.
    /// </summary>
    public interface IUtility
    {
        Guid Id { get; }
        string Name { get; }
        decimal BaseRate { get; }
        decimal DemandRate { get; }
        DateTime DateCreated { get; }
    }
}
