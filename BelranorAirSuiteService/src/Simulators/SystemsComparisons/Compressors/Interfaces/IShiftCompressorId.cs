/*
 * Extends the compressor id with the index of the shift it belongs to.
 */
namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Compressors.Interfaces
{
    public interface IShiftCompressorId : ICompressorId
    {
        int ShiftIndex { get; }
    }
}
