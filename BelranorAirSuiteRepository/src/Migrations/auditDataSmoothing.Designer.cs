namespace Belranor.AirSuite.Repository.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed partial class auditDataSmoothing : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(auditDataSmoothing));
        
        string IMigrationMetadata.Id
        {
            get { return "201808201359070_auditDataSmoothing"; }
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
