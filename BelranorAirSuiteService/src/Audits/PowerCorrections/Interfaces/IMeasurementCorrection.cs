/*
 * Declares a correction that hands results back through ref parameters. Implementations can
 * therefore replace the caller's measurement list, full-load point and minimum-flow point, not
 * just modify them.
 */
using System.Collections.Generic;

using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Service.Simulators;

namespace Belranor.AirSuite.Service.Audits.PowerCorrections.Interfaces
{
    public interface IMeasurementCorrection
    {
        void SetCorrectedMeasurements(ICompressorPowerSetCalculatorInput  compressor, ref IList<CompressorMeasurement> correctedMeasurements, ref CompressorMeasurement fullLoadMeasurement, ref CompressorMeasurement minimumFlowMeasurement);
    }
}
