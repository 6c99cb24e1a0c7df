namespace Belranor.AirSuite.Core.AuditModels
{
    /// <summary>
    /// One channel of a data file: its number and units in the file, and the Id of the stored
    /// channel values.
    /// </summary>
    public class DataFileChannelHeader : BaseEntity
    {
        public System.Guid DataFileChannelId { get; set; }
        public string FileName { get; set; }
        public int ChannelNumber { get; set; }
        public string UnitKey { get; set; }
        public string Units { get; set; }
        public string ChannelName { get; set; }
    }
}
