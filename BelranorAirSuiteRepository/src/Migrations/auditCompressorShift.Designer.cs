namespace Belranor.AirSuite.Repository.Migrations
{
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class auditCompressorShift : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(auditCompressorShift));
        
        string IMigrationMetadata.Id
        {
            get { return "201902211704546_auditCompressorShift"; }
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
