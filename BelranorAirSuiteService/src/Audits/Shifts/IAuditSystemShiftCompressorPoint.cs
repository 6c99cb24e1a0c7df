/*
 * Describes one compressor's power and flow within a system shift, identified by name and index.
 */
namespace Belranor.AirSuite.Service.Audits.Shifts
{
    public interface IAuditSystemShiftCompressorPoint
    {
        string CompressorName { get; }
        int CompressorIndex { get; }
        decimal Power { get; }
        decimal Flow { get; }
    }
}
