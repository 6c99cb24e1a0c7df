namespace Belranor.AirSuite.Core.ReportingModels
{
    /// <summary>
    /// Lookup row of a report group; the Ids are the values of ReportTypes.
    /// </summary>
    public class ReportType : LookupEntity
    {
        public string Name { get; set; }
    }
}
