namespace Belranor.AirSuite.Repository.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed class _20180207userProfileFixPart1 : DbMigration, System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata
    {
        public override void Up()
        {
            DropForeignKey("dbo.UserSettings", "AccountId", "dbo.Account");
            DropForeignKey("dbo.UserUnitSettings", "DistanceUnitId", "dbo.Unit");
            DropForeignKey("dbo.UserUnitSettings", "FlowUnitId", "dbo.Unit");
            DropForeignKey("dbo.UserUnitSettings", "PowerUnitId", "dbo.Unit");
            DropForeignKey("dbo.UserUnitSettings", "PressureUnitId", "dbo.Unit");
            DropForeignKey("dbo.UserUnitSettings", "TemperatureUnitId", "dbo.Unit");
            DropForeignKey("dbo.UserUnitSettings", "VolumeUnitId", "dbo.Unit");
            DropForeignKey("dbo.UserSettings", "UserUnitSettingsId", "dbo.UserUnitSettings");
            DropIndex("dbo.UserSettings", new[] { "AccountId" });
            AddColumn("dbo.Account", "Settings_Id", c => c.Guid());
            DropPrimaryKey("dbo.UserSettings");
            DropPrimaryKey("dbo.UserUnitSettings");
            CreateTable(
                "dbo.ObsoleteUserSettings",
                c => new
                    {
                        Id = c.Guid(nullable: false, identity: true),
                        AccountId = c.Guid(nullable: false),
                        RegionId = c.Guid(nullable: false),
                        DefaultUtilityId = c.Guid(),
                        Currency = c.String(),
                        Ocps = c.Decimal(nullable: false, precision: 38, scale: 18),
                        UserUnitSettingsId = c.Guid(),
                        LastModified = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Utility", t => t.DefaultUtilityId)
                .ForeignKey("dbo.ObsoleteUserUnitSettings", t => t.UserUnitSettingsId)
                .Index(t => t.AccountId)
                .Index(t => t.RegionId)
                .Index(t => t.UserUnitSettingsId)
                .Index(t => t.DefaultUtilityId);
            
            CreateTable(
                "dbo.ObsoleteUserUnitSettings",
                c => new
                    {
                        Id = c.Guid(nullable: false, identity: true),
                        DistanceUnitId = c.Int(nullable: false),
                        FlowUnitId = c.Int(nullable: false),
                        PowerUnitId = c.Int(nullable: false),
                        PressureUnitId = c.Int(nullable: false),
                        TemperatureUnitId = c.Int(nullable: false),
                        VolumeUnitId = c.Int(nullable: false),
                        WeightUnitId = c.String(),
                        LastModified = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Unit", t => t.DistanceUnitId)
                .ForeignKey("dbo.Unit", t => t.FlowUnitId)
                .ForeignKey("dbo.Unit", t => t.PowerUnitId)
                .ForeignKey("dbo.Unit", t => t.PressureUnitId)
                .ForeignKey("dbo.Unit", t => t.TemperatureUnitId)
                .ForeignKey("dbo.Unit", t => t.VolumeUnitId)
                .Index(t => t.DistanceUnitId)
                .Index(t => t.FlowUnitId)
                .Index(t => t.PowerUnitId)
                .Index(t => t.TemperatureUnitId)
                .Index(t => t.VolumeUnitId)
                .Index(t => t.PressureUnitId);
            
            CreateTable(
                "dbo.ObsoleteUserProfile",
                c => new
                    {
                        Id = c.Guid(nullable: false, identity: true),
                        UserId = c.String(),
                        FirstName = c.String(),
                        LastName = c.String(),
                        Title = c.String(),
                        Company = c.String(),
                        Department = c.String(),
                        Email = c.String(),
                        Phone = c.String(),
                        Mobile = c.String(),
                        Fax = c.String(),
                        Address = c.String(),
                        Initialized = c.Boolean(nullable: false),
                        Version = c.Int(nullable: false),
                        LastModified = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.Id);
            
            AddColumn("dbo.Account", "ObsoleteUserProfile_Id", c => c.Guid());
            AlterColumn("dbo.UserSettings", "Id", c => c.Guid(nullable: false));
            AlterColumn("dbo.UserUnitSettings", "Id", c => c.Guid(nullable: false));
            AddPrimaryKey("dbo.UserSettings", "Id");
            AddPrimaryKey("dbo.UserUnitSettings", "Id");
            CreateIndex("dbo.Account", "ObsoleteUserProfile_Id");
            CreateIndex("dbo.Account", "Settings_Id");
            AddForeignKey("dbo.Account", "ObsoleteUserProfile_Id", "dbo.ObsoleteUserProfile", "Id");
            AddForeignKey("dbo.UserSettings", "UserUnitSettingsId", "dbo.UserUnitSettings", "Id");
            AddForeignKey("dbo.UserUnitSettings", "DistanceUnitId", "dbo.Unit", "Id");
            AddForeignKey("dbo.UserUnitSettings", "FlowUnitId", "dbo.Unit", "Id");
            AddForeignKey("dbo.UserUnitSettings", "PowerUnitId", "dbo.Unit", "Id");
            AddForeignKey("dbo.UserUnitSettings", "PressureUnitId", "dbo.Unit", "Id");
            AddForeignKey("dbo.UserUnitSettings", "TemperatureUnitId", "dbo.Unit", "Id");
            AddForeignKey("dbo.UserUnitSettings", "VolumeUnitId", "dbo.Unit", "Id");
        }
        
        public override void Down()
        {
            AddColumn("dbo.UserSettings", "AccountId", c => c.Guid(nullable: false));
            DropForeignKey("dbo.UserSettings", "UserUnitSettingsId", "dbo.UserUnitSettings");
            DropForeignKey("dbo.UserUnitSettings", "VolumeUnitId", "dbo.Unit");
            DropForeignKey("dbo.UserUnitSettings", "TemperatureUnitId", "dbo.Unit");
            DropForeignKey("dbo.UserUnitSettings", "PressureUnitId", "dbo.Unit");
            DropForeignKey("dbo.UserUnitSettings", "PowerUnitId", "dbo.Unit");
            DropForeignKey("dbo.UserUnitSettings", "FlowUnitId", "dbo.Unit");
            DropForeignKey("dbo.UserUnitSettings", "DistanceUnitId", "dbo.Unit");
            DropForeignKey("dbo.Account", "ObsoleteUserProfile_Id", "dbo.ObsoleteUserProfile");
            DropForeignKey("dbo.ObsoleteUserSettings", "RegionId", "dbo.Region");
            DropForeignKey("dbo.ObsoleteUserSettings", "UserUnitSettingsId", "dbo.ObsoleteUserUnitSettings");
            DropForeignKey("dbo.ObsoleteUserUnitSettings", "VolumeUnitId", "dbo.Unit");
            DropForeignKey("dbo.ObsoleteUserUnitSettings", "TemperatureUnitId", "dbo.Unit");
            DropForeignKey("dbo.ObsoleteUserUnitSettings", "PressureUnitId", "dbo.Unit");
            DropForeignKey("dbo.ObsoleteUserUnitSettings", "PowerUnitId", "dbo.Unit");
            DropForeignKey("dbo.ObsoleteUserUnitSettings", "FlowUnitId", "dbo.Unit");
            DropForeignKey("dbo.ObsoleteUserUnitSettings", "DistanceUnitId", "dbo.Unit");
            DropForeignKey("dbo.ObsoleteUserSettings", "DefaultUtilityId", "dbo.Utility");
            DropForeignKey("dbo.ObsoleteUserSettings", "AccountId", "dbo.Account");
            DropIndex("dbo.ObsoleteUserUnitSettings", new[] { "PressureUnitId" });
            DropIndex("dbo.ObsoleteUserUnitSettings", new[] { "VolumeUnitId" });
            DropIndex("dbo.ObsoleteUserUnitSettings", new[] { "TemperatureUnitId" });
            DropIndex("dbo.ObsoleteUserUnitSettings", new[] { "PowerUnitId" });
            DropIndex("dbo.ObsoleteUserUnitSettings", new[] { "FlowUnitId" });
            DropIndex("dbo.ObsoleteUserUnitSettings", new[] { "DistanceUnitId" });
            DropIndex("dbo.ObsoleteUserSettings", new[] { "DefaultUtilityId" });
            DropIndex("dbo.ObsoleteUserSettings", new[] { "UserUnitSettingsId" });
            DropIndex("dbo.ObsoleteUserSettings", new[] { "RegionId" });
            DropIndex("dbo.ObsoleteUserSettings", new[] { "AccountId" });
            DropIndex("dbo.Account", new[] { "ObsoleteUserProfile_Id" });
            DropIndex("dbo.Account", new[] { "Settings_Id" });
            DropPrimaryKey("dbo.UserUnitSettings");
            DropPrimaryKey("dbo.UserSettings");
            AlterColumn("dbo.UserUnitSettings", "Id", c => c.Guid(nullable: false, identity: true));
            AlterColumn("dbo.UserSettings", "Id", c => c.Guid(nullable: false, identity: true));
            DropColumn("dbo.Account", "ObsoleteUserProfile_Id");
            DropColumn("dbo.Account", "Settings_Id");
            DropTable("dbo.ObsoleteUserProfile");
            DropTable("dbo.ObsoleteUserUnitSettings");
            DropTable("dbo.ObsoleteUserSettings");
            AddPrimaryKey("dbo.UserUnitSettings", "Id");
            AddPrimaryKey("dbo.UserSettings", "Id");
            CreateIndex("dbo.UserSettings", "AccountId");
            AddForeignKey("dbo.UserSettings", "UserUnitSettingsId", "dbo.UserUnitSettings", "Id");
            AddForeignKey("dbo.UserUnitSettings", "VolumeUnitId", "dbo.Unit", "Id");
            AddForeignKey("dbo.UserUnitSettings", "TemperatureUnitId", "dbo.Unit", "Id");
            AddForeignKey("dbo.UserUnitSettings", "PressureUnitId", "dbo.Unit", "Id");
            AddForeignKey("dbo.UserUnitSettings", "PowerUnitId", "dbo.Unit", "Id");
            AddForeignKey("dbo.UserUnitSettings", "FlowUnitId", "dbo.Unit", "Id");
            AddForeignKey("dbo.UserUnitSettings", "DistanceUnitId", "dbo.Unit", "Id");
            AddForeignKey("dbo.UserSettings", "AccountId", "dbo.Account", "Id", cascadeDelete: true);
        }

        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Id => "201802071555599__2018-02-07-userProfileFixPart1";

        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Source => null;

        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Target => Resources.GetString("Target");

        private readonly global::System.Resources.ResourceManager Resources = new global::System.Resources.ResourceManager(typeof(_20180207userProfileFixPart1));
    }
}
