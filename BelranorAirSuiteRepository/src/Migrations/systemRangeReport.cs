/*
 * Adds a non-nullable integer SystemIndex column to SystemComparisonOutputSystem; Down drops it
 * again.
 */
namespace Belranor.AirSuite.Repository.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class systemRangeReport : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.SystemComparisonOutputSystem", "SystemIndex", c => c.Int(nullable: false));
        }
        
        public override void Down()
        {
            // Dropping the column discards any values stored in it.
            DropColumn("dbo.SystemComparisonOutputSystem", "SystemIndex");
        }
    }
}
