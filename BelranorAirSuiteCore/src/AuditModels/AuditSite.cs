using Belranor.AirSuite.Core.Interfaces;

namespace Belranor.AirSuite.Core.AuditModels
{
    /// <summary>
    /// The site conditions of an air audit; it shares its key with the audit.
    /// </summary>
    public class AuditSite : ChildEntity, ISite
    {
        public string City { get; set; }
        public decimal Elevation { get; set; }
        public decimal AverageTemperature { get; set; }
        public decimal AverageHumidity { get; set; }
    }
}
