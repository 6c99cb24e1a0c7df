namespace Belranor.AirSuite.Core.ReportingModels
{
    /// <summary>
    /// Lookup row of a report the user can pick, in a report group and for a kind of tool.
    /// </summary>
    public class ReportTemplate : LookupEntity
    {
        public string Name { get; set; }
        public int ReportTypeId { get; set; }
        /// <summary>
        /// A value of ReportToolTypes.
        /// </summary>
        public int ToolTypesId { get; set; }
        public virtual ReportType ReportType { get; set; }
    }
}
