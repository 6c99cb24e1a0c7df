using System;

namespace Belranor.AirSuite.Core.Interfaces
{
    /// <summary>
    /// One measured power, flow and pressure point of a compressor.
    /// </summary>
    public interface ICompressorMeasurement
    {
        Guid Id { get; }
        int Index { get; }
        Guid CompressorId { get; }
        string Name { get; }
        decimal PowerMeasurement { get; }
        decimal FlowMeasurement { get; }
        decimal PressureMeasurement { get; }
        bool IsDefaultMeasurement { get; }
    }
}
