namespace Belranor.AirSuite.Repository.Migrations
{
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class _201826initial : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(_201826initial));
        
        /// <summary>
        /// Not a timestamped id (15 digits, underscore, name), so Entity Framework leaves this step
        /// out of the migrations it runs; InitialSchema is the first step.
        /// </summary>
        string IMigrationMetadata.Id
        {
            get { return "201826max_createInitial"; }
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
