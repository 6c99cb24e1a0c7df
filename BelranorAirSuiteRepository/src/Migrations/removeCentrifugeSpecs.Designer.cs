namespace Belranor.AirSuite.Repository.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed partial class removeCentrifugeSpecs : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(removeCentrifugeSpecs));
        
        string IMigrationMetadata.Id
        {
            get { return "201807031320042_removeCentrifugeSpecs"; }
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
