/*
 * Schema migration that removes the IgnoredFile table, adds a string column ViewAirPath to
 * UserSettings and re-creates the ProjectContact-to-Project foreign key without cascade delete;
 * Down restores the earlier schema.
 */
namespace Belranor.AirSuite.Repository.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class projectRepositoryRefactor : DbMigration
    {
        public override void Up()
        {
            // The foreign key and index on IgnoredFile are removed first so the table itself can
            // be dropped at the end.
            DropForeignKey("dbo.IgnoredFile", "AirAuditId", "dbo.AirAudit");
            DropForeignKey("dbo.ProjectContact", "ProjectId", "dbo.Project");
            DropIndex("dbo.IgnoredFile", new[] { "AirAuditId" });
            AddColumn("dbo.UserSettings", "ViewAirPath", c => c.String());
            // Re-added without cascadeDelete, so deleting a Project no longer deletes its
            // contacts.
            AddForeignKey("dbo.ProjectContact", "ProjectId", "dbo.Project", "Id");
            DropTable("dbo.IgnoredFile");
        }
        
        public override void Down()
        {
            // The table is created first because the index and foreign key added below need it to
            // exist.
            CreateTable(
                    "dbo.IgnoredFile",
                    c => new
                        {
                            Id = c.Guid(nullable: false),
                            AirAuditId = c.Guid(nullable: false),
                            FilePath = c.String(),
                            DateCreated = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        })
                .PrimaryKey(t => new { t.Id, t.AirAuditId });
            
            DropForeignKey("dbo.ProjectContact", "ProjectId", "dbo.Project");
            DropColumn("dbo.UserSettings", "ViewAirPath");
            CreateIndex("dbo.IgnoredFile", "AirAuditId");
            AddForeignKey("dbo.ProjectContact", "ProjectId", "dbo.Project", "Id", cascadeDelete: true);
            AddForeignKey("dbo.IgnoredFile", "AirAuditId", "dbo.AirAudit", "Id", cascadeDelete: true);
        }
    }
}
