using System;
using System.Collections.Generic;

namespace Belranor.AirSuite.Core.AppDataFiles
{
    /// <summary>
    /// The file of one audit data channel's values; its entity is the channel (the header's
    /// DataFileChannelId).
    /// </summary>
    public class AuditChannelDataFile : IAppDataFile<IList<ChannelValue>>
    {
        /// <summary>
        /// Names the file only, for reading it.
        /// </summary>
        public AuditChannelDataFile(Guid projectId, Guid channelId)
            : this(projectId, channelId, null)
        {
        }

        public AuditChannelDataFile(Guid projectId, Guid channelId, IList<ChannelValue> data)
        {
            ProjectId = projectId;
            EntityId = channelId;
            Data = data;
        }

        public Guid ProjectId { get; }
        public Guid EntityId { get; }
        public string ProjectSubDirectory => "Audit Channels";
        public IList<ChannelValue> Data { get; }
    }
}
