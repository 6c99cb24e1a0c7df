/*
 * Entity Framework migration whose Up creates a table with one row per project id, holding an
 * optional binary blob and UTC create and last-modified stamps; Down drops it.
 */
namespace Belranor.AirSuite.Repository.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class auditOutputSystemDatas : DbMigration
    {
        public override void Up()
        {
            // datetime2 at precision 7 keeps full DateTime tick resolution.
            CreateTable(
                "dbo.AuditOutputSystemData",
                c => new
                    {
                        ProjectId = c.Guid(nullable: false),
                        SerializedData = c.Binary(),
                        CreateDateTimeUTC = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        LastModifiedDateTimeUTC = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.ProjectId);
            
        }
        
        public override void Down()
        {
            // Rolling back deletes every stored row with the table.
            DropTable("dbo.AuditOutputSystemData");
        }
    }
}
