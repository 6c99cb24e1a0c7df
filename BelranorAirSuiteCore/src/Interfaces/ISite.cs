using System;

namespace Belranor.AirSuite.Core.Interfaces
{
    /// <summary>
    /// Site conditions: elevation in feet, average temperature in °F and average relative
    /// humidity.
    /// </summary>
    public interface ISite
    {
        Guid Id { get; }
        string City { get; }
        decimal Elevation { get; }
        decimal AverageTemperature { get; }
        decimal AverageHumidity { get; }
        DateTime DateCreated { get; }
    }
}
