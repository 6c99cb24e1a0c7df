namespace Belranor.AirSuite.Repository.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    
    public sealed partial class InitialSchema : DbMigration, IMigrationMetadata
    {
    }
}
