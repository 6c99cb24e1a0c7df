/*
 * Holds one chosen channel's units, its name and its source channel index.
 */
namespace Belranor.AirSuite.Service.Services.Interfaces
{
    public interface IAuditChannelSelection
    {
        string ChannelUnits { get; set; }

        string ChannelName { get; set; }

        int SourceChannelIndex { get; set; }
    }
}
