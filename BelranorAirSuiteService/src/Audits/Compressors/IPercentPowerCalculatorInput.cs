
/*
 * Exposes a compressor's control type text and whether measurements are to be used.
 */
namespace Belranor.AirSuite.Service.Audits.Compressors
{
    public interface IPercentPowerCalculatorInput
    {
        string ControlType { get; }

        bool UseMeasurements { get; }
    }
}
