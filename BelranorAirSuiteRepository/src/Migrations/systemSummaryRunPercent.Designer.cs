namespace Belranor.AirSuite.Repository.Migrations
{
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class systemSummaryRunPercent : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(systemSummaryRunPercent));
        
        string IMigrationMetadata.Id
        {
            get { return "201903051723331_systemSummaryRunPercent"; }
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
