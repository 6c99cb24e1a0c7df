/*
 * Entity Framework migration that adds lookup tables for entity and activity types, a per-user
 * activity log and a per-user, per-entity-type sync state table, then changes two existing
 * columns. Down reverses each step, removing the foreign key and index before the tables they
 * touch.
 */
namespace Belranor.AirSuite.Repository.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class userActivityAndSyncEntity : DbMigration
    {
        public override void Up()
        {
            CreateTable(
                "dbo.EntityType",
                c => new
                    {
                        Id = c.Int(nullable: false),
                        Name = c.String(),
                    })
                .PrimaryKey(t => t.Id);
            
            // The Guid key is marked identity, so the database supplies it on insert; EntityTypeId
            // is a Guid with no foreign key, and only UserActivityTypeId is constrained.
            CreateTable(
                "dbo.UserActivity",
                c => new
                    {
                        Id = c.Guid(nullable: false, identity: true),
                        UserProfileId = c.Guid(nullable: false),
                        UserActivityTypeId = c.Int(nullable: false),
                        EntityTypeId = c.Guid(nullable: false),
                        IsProcessed = c.Boolean(nullable: false),
                        CreateDateTimeUTC = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.UserActivityType", t => t.UserActivityTypeId, cascadeDelete: true)
                .Index(t => t.UserActivityTypeId);
            
            CreateTable(
                "dbo.UserActivityType",
                c => new
                    {
                        Id = c.Int(nullable: false),
                        Name = c.String(),
                    })
                .PrimaryKey(t => t.Id);
            
            // The composite key allows at most one sync-state row for each user and entity type
            // pair.
            CreateTable(
                "dbo.UserEntitySyncState",
                c => new
                    {
                        UserProfileId = c.Guid(nullable: false),
                        EntityTypeId = c.Int(nullable: false),
                        CreateDateTimeUTC = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        LastModifiedDateTimeUTC = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => new { t.UserProfileId, t.EntityTypeId });
            
            // Widens Abbreviation from the 100 characters restored by Down to 150.
            AlterColumn("dbo.Location", "Abbreviation", c => c.String(maxLength: 150));
            // Turns ObjectId from a non-null Guid into a nullable string; Down converts it back,
            // so every stored value must then be a Guid.
            AlterColumn("dbo.UserToken", "ObjectId", c => c.String());
        }
        
        public override void Down()
        {
            // The constraint and index go first, since UserActivityType cannot be dropped while
            // UserActivity references it.
            DropForeignKey("dbo.UserActivity", "UserActivityTypeId", "dbo.UserActivityType");
            DropIndex("dbo.UserActivity", new[] { "UserActivityTypeId" });
            AlterColumn("dbo.UserToken", "ObjectId", c => c.Guid(nullable: false));
            AlterColumn("dbo.Location", "Abbreviation", c => c.String(maxLength: 100));
            DropTable("dbo.UserEntitySyncState");
            DropTable("dbo.UserActivityType");
            DropTable("dbo.UserActivity");
            DropTable("dbo.EntityType");
        }
    }
}
