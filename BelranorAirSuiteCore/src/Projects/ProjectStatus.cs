namespace Belranor.AirSuite.Core.Projects
{
    /// <summary>
    /// Lookup row naming a status a shared project can have for its user.
    /// </summary>
    public class ProjectStatus : LookupEntity
    {
        public string StatusName { get; set; }
    }
}
