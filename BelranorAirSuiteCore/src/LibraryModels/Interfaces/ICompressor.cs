using System;
using System.Collections.Generic;

namespace Belranor.AirSuite.Core.LibraryModels.Interfaces
{
    /// <summary>
    /// What library, audit and simulator compressors share: identity, make, control, ratings and
    /// the curve choice with its measurements.
    /// </summary>
    public interface ICompressor
    {
        Guid Id { get; }
        int Index { get; }
        string Name { get; set; }
        string Manufacturer { get; set; }
        string ModelNumber { get; set; }
        string Type { get; set; }
        string ControlType { get; set; }
        string CoolingType { get; set; }
        int Stages { get; set; }
        decimal NominalHp { get; set; }
        bool PowerMeasurementIncludesHp { get; set; }
        bool HasCagiCurve { get; set; }
        bool HasCustomCurve { get; set; }
        bool UseCagiCurve { get; set; }
        bool UseGenericCurve { get; set; }
        bool UseCustomCurve { get; set; }
        CompressorSpecs CompressorSpecs { get; set; }
        ICollection<CompressorMeasurement> Measurements { get; set; }
    }
}
