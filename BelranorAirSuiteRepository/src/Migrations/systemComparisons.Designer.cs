using System.CodeDom.Compiler;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;

namespace Belranor.AirSuite.Repository.Migrations
{
    [GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed partial class systemComparisons : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(systemComparisons));
        
        string IMigrationMetadata.Id
        {
            get { return "201806011100349_systemComparisons"; }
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
