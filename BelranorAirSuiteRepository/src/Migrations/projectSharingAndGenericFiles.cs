/*
 * Records a migration step with no schema change, since both Up and Down are empty.
 */
namespace Belranor.AirSuite.Repository.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class projectSharingAndGenericFiles : DbMigration
    {
        public override void Up()
        {
        }
        
        public override void Down()
        {
        }
    }
}
