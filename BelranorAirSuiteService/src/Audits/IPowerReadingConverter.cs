/*
 * Turns one raw channel reading into a power value; NonCentrifugalOutputChannelFactory then clamps
 * negative results to zero.
 */
using Belranor.AirSuite.Core.Units.Power;

namespace Belranor.AirSuite.Service.Audits
{
    public interface IPowerReadingConverter
    {
        IPower CalculatePower(decimal channelReading);
    }
}
