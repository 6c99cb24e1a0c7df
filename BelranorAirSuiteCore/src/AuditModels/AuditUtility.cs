using Belranor.AirSuite.Core.Interfaces;

namespace Belranor.AirSuite.Core.AuditModels
{
    /// <summary>
    /// The utility rates of an air audit; it shares its key with the audit.
    /// </summary>
    public class AuditUtility : ChildEntity, IUtility
    {
        public string Name { get; set; }
        public decimal BaseRate { get; set; }
        public decimal DemandRate { get; set; }
    }
}
