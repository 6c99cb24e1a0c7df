namespace Belranor.AirSuite.Repository.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed partial class userProfileFixPart3 : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(userProfileFixPart3));
        
        string IMigrationMetadata.Id
        {
            get { return "201802072354125_userProfileFixPart3"; }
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
