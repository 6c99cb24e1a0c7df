/*
 * Pairs two measurement points, a minimum point and a full-load point, into one read-only value;
 * the constructor sets both once and takes them as given, null included.
 */
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Core.LibraryModels.Interfaces;

namespace Belranor.AirSuite.App.Library.Compressors
{
    public class DryerUnloadPowerInput
    {
        public DryerUnloadPowerInput(
            CompressorMeasurementItemViewModel minimumPoint,
            CompressorMeasurementItemViewModel fullLoadPoint
            )
        {
            MinimumPoint = minimumPoint;
            FullLoadPoint = fullLoadPoint;
        }
        public CompressorMeasurementItemViewModel MinimumPoint { get; }
        public CompressorMeasurementItemViewModel FullLoadPoint { get; }
    }
}
