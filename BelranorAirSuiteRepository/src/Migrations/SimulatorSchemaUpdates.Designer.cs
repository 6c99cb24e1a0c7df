namespace Belranor.AirSuite.Repository.Migrations
{
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class SimulatorSchemaUpdates : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(SimulatorSchemaUpdates));
        
        string IMigrationMetadata.Id
        {
            get { return "201803021854456_SimulatorSchemaUpdates"; }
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
