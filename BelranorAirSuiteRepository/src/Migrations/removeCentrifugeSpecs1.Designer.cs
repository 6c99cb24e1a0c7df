using System.CodeDom.Compiler;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;

namespace Belranor.AirSuite.Repository.Migrations
{
    [GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed partial class removeCentrifugeSpecs1 : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(removeCentrifugeSpecs1));
        
        string IMigrationMetadata.Id
        {
            get { return "201808070221551_removeCentrifugeSpecs1"; }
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
