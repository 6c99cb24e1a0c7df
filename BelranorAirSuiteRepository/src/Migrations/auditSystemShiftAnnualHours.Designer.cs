namespace Belranor.AirSuite.Repository.Migrations
{
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class auditSystemShiftAnnualHours : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(auditSystemShiftAnnualHours));
        
        string IMigrationMetadata.Id
        {
            get { return "201902221545217_auditSystemShiftAnnualHours"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
    }
}
