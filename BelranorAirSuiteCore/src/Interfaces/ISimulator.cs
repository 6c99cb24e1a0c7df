using System;
using System.Threading.Tasks;
using Belranor.AirSuite.Core.SimulatorModels;

namespace Belranor.AirSuite.Core.Interfaces
{
    /// <summary>
    /// A simulator as the screens and reports hold it: a wrapper around a stored Simulator that
    /// writes its edits back in GetSimulator.
    /// </summary>
    public interface ISimulator
    {
        Guid Id { get; }
        string Name { get; set; }

        Task InitializeAsync();

        Simulator GetSimulator();
    }
}
