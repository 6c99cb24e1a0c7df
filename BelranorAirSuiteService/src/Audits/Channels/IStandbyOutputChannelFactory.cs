/*
 * Declares a synchronous factory that builds an audit output channel for one standby compressor.
 */
using Belranor.AirSuite.Service.Audits.Compressors;
namespace Belranor.AirSuite.Service.Audits.Channels
{
    public interface IStandbyOutputChannelFactory
    {
        IAuditOutputChannel BuildOutputChannel(StandByCompressor compressor);
    }
}
