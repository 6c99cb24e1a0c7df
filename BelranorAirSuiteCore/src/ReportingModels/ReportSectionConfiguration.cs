namespace Belranor.AirSuite.Core.ReportingModels
{
    /// <summary>
    /// Lookup row of one section of a report template; report classes name their section by this
    /// Id.
    /// </summary>
    public class ReportSectionConfiguration : LookupEntity
    {
        public string Name { get; set; }
        public int ReportTemplateId { get; set; }
        public virtual ReportTemplate ReportTemplate { get; set; }
    }
}
