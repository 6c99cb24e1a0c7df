/*
 * Turns the settings tables into shared-key one-to-one links: UserSettings is keyed by its
 * account's id and UserUnitSettings by its UserSettings id, each key also a foreign key to its
 * parent; Down brings back separate identity keys.
 */
namespace Belranor.AirSuite.Repository.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class _20180207userProfileFixPart2 : DbMigration
    {
        public override void Up()
        {
            // The foreign key to UserUnitSettings goes first, since it references that table's
            // primary key, which is dropped further down.
            DropForeignKey("dbo.UserSettings", "UserUnitSettingsId", "dbo.UserUnitSettings");
            DropIndex("dbo.UserSettings", new[] { "UserUnitSettingsId" });
            // The old key must go before its Id column can be dropped, and that column must go
            // before AccountId can take the name Id.
            DropPrimaryKey("dbo.UserSettings");
            DropColumn("dbo.UserSettings", "Id");
            RenameColumn(table: "dbo.UserSettings", name: "AccountId", newName: "Id");
            DropPrimaryKey("dbo.UserUnitSettings");
            // Both primary keys are off here because SQL Server can't alter a column inside one;
            // dropping the identity flag means each Id must be supplied, not generated.
            AlterColumn("dbo.UserSettings", "Id", c => c.Guid(nullable: false));
            AlterColumn("dbo.UserUnitSettings", "Id", c => c.Guid(nullable: false));
            AddPrimaryKey("dbo.UserSettings", "Id");
            AddPrimaryKey("dbo.UserUnitSettings", "Id");
            CreateIndex("dbo.UserSettings", "Id");
            CreateIndex("dbo.UserUnitSettings", "Id");
            // Unlike the old AccountId link, neither new foreign key cascades on delete.
            AddForeignKey("dbo.UserSettings", "Id", "dbo.Account", "Id");
            AddForeignKey("dbo.UserUnitSettings", "Id", "dbo.UserSettings", "Id");
        }
        
        public override void Down()
        {
            // Foreign keys go before the primary keys they reference.
            DropForeignKey("dbo.UserUnitSettings", "Id", "dbo.UserSettings");
            DropForeignKey("dbo.UserSettings", "Id", "dbo.Account");
            DropIndex("dbo.UserUnitSettings", new[] { "Id" });
            DropIndex("dbo.UserSettings", new[] { "Id" });
            DropPrimaryKey("dbo.UserUnitSettings");
            DropPrimaryKey("dbo.UserSettings");
            AlterColumn("dbo.UserUnitSettings", "Id", c => c.Guid(nullable: false, identity: true));
            AlterColumn("dbo.UserSettings", "Id", c => c.Guid(nullable: false, identity: true));
            AddPrimaryKey("dbo.UserUnitSettings", "Id");
            AddPrimaryKey("dbo.UserSettings", "Id");
            RenameColumn(table: "dbo.UserUnitSettings", name: "Id", newName: "UserUnitSettingsId");
            RenameColumn(table: "dbo.UserSettings", name: "Id", newName: "AccountId");
            AddColumn("dbo.UserUnitSettings", "Id", c => c.Guid(nullable: false, identity: true));
            AddColumn("dbo.UserSettings", "Id", c => c.Guid(nullable: false, identity: true));
            CreateIndex("dbo.UserSettings", "UserUnitSettingsId");
            CreateIndex("dbo.UserSettings", "AccountId");
            AddForeignKey("dbo.UserSettings", "UserUnitSettingsId", "dbo.UserUnitSettings", "Id");
            AddForeignKey("dbo.UserSettings", "AccountId", "dbo.Account", "Id", cascadeDelete: true);
        }
    }
}
