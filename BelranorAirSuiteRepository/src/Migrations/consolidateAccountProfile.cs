namespace Belranor.AirSuite.Repository.Migrations
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed class consolidateAccountProfile : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(consolidateAccountProfile));
        
        string IMigrationMetadata.Id
        {
            get { return "201807142020263_consolidateAccountProfile"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        public override void Up()
        {
            DropForeignKey("dbo.Compressor", "AccountId", "dbo.Account");
            DropForeignKey("dbo.SiteMemo", "SiteId", "dbo.Site");
            DropForeignKey("dbo.Project", "EzAuditId", "dbo.EzAudit");
            DropForeignKey("dbo.Customer", "AccountId", "dbo.Account");
            DropForeignKey("dbo.Project", "AccountId", "dbo.Account");
            DropForeignKey("dbo.AccountRole", "RoleId", "dbo.Role");
            DropForeignKey("dbo.AccountRole", "AccountId", "dbo.Account");
            DropForeignKey("dbo.UserSettings", "Id", "dbo.Account");
            DropForeignKey("dbo.Site", "AccountId", "dbo.Account");
            DropForeignKey("dbo.Location", "RegionId", "dbo.Region");
            DropForeignKey("dbo.UserSettings", "RegionId", "dbo.Region");
            DropIndex("dbo.Compressor", new[] { "AccountId" });
            DropIndex("dbo.Customer", new[] { "AccountId" });
            DropIndex("dbo.Location", new[] { "RegionId" });
            DropIndex("dbo.Project", new[] { "AccountId" });
            DropIndex("dbo.Project", new[] { "EzAuditId" });
            DropIndex("dbo.Site", new[] { "AccountId" });
            DropIndex("dbo.SiteMemo", new[] { "SiteId" });
            DropIndex("dbo.UserSettings", new[] { "RegionId" });
            DropIndex("dbo.UserProfile", new[] { "Account_Id" });
            DropIndex("dbo.AccountRole", new[] { "RoleId" });
            DropIndex("dbo.AccountRole", new[] { "AccountId" });
            DropPrimaryKey("dbo.Region");
            AddColumn("dbo.Compressor", "UserProfileId", c => c.Guid(nullable: false));
            AddColumn("dbo.Customer", "UserProfileId", c => c.Guid(nullable: false));
            AddColumn("dbo.Utility", "UserProfileId", c => c.Guid(nullable: false));
            AddColumn("dbo.Project", "UserProfileId", c => c.Guid(nullable: false));
            AddColumn("dbo.Site", "UserProfileId", c => c.Guid(nullable: false));
            AlterColumn("dbo.Location", "RegionId", c => c.Int(nullable: false));
            AlterColumn("dbo.Region", "Id", c => c.Int(nullable: false));
            AlterColumn("dbo.UserSettings", "RegionId", c => c.Int(nullable: false));
            AddPrimaryKey("dbo.Region", "Id");
            CreateIndex("dbo.Site", "UserProfileId");
            CreateIndex("dbo.Location", "RegionId");
            CreateIndex("dbo.Customer", "UserProfileId");
            CreateIndex("dbo.Project", "UserProfileId");
            CreateIndex("dbo.Utility", "UserProfileId");
            CreateIndex("dbo.Compressor", "UserProfileId");
            CreateIndex("dbo.UserSettings", "RegionId");
            AddForeignKey("dbo.Compressor", "UserProfileId", "dbo.UserProfile", "Id");
            AddForeignKey("dbo.Customer", "UserProfileId", "dbo.UserProfile", "Id");
            AddForeignKey("dbo.Project", "UserProfileId", "dbo.UserProfile", "Id");
            AddForeignKey("dbo.UserSettings", "Id", "dbo.UserProfile", "Id");
            AddForeignKey("dbo.Site", "UserProfileId", "dbo.UserProfile", "Id");
            AddForeignKey("dbo.Utility", "UserProfileId", "dbo.UserProfile", "Id");
            AddForeignKey("dbo.Location", "RegionId", "dbo.Region", "Id", cascadeDelete: true);
            AddForeignKey("dbo.UserSettings", "RegionId", "dbo.Region", "Id", cascadeDelete: true);
            DropColumn("dbo.Compressor", "AccountId");
            DropColumn("dbo.Customer", "AccountId");
            DropColumn("dbo.Customer", "LogoImagePath");
            DropColumn("dbo.Region", "DateCreated");
            DropColumn("dbo.Project", "AccountId");
            DropColumn("dbo.Project", "AirAuditId");
            DropColumn("dbo.Project", "EzAuditId");
            DropColumn("dbo.Project", "CreatedBy");
            DropColumn("dbo.Project", "DateUpdated");
            DropColumn("dbo.Site", "AccountId");
            DropColumn("dbo.UserProfile", "Account_Id");
            DropTable("dbo.Account");
            DropTable("dbo.EzAudit");
            DropTable("dbo.Role");
            DropTable("dbo.AccountRole");
            AddColumn("dbo.AirSuiteVersion", "EndDate", c => c.DateTime(nullable: false, precision: 7, storeType: "datetime2", defaultValue: DateTime.MaxValue));
        }
        
        public override void Down()
        {
            DropColumn("dbo.AirSuiteVersion", "EndDate");
            CreateTable(
                "dbo.AccountRole",
                c => new
                    {
                        RoleId = c.Guid(nullable: false),
                        AccountId = c.Guid(nullable: false),
                    })
                .PrimaryKey(t => new { t.RoleId, t.AccountId });
            
            CreateTable(
                "dbo.Role",
                c => new
                    {
                        Id = c.Guid(nullable: false, identity: true),
                        Name = c.String(maxLength: 50),
                        Description = c.String(maxLength: 100),
                        DateCreated = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.Id);
            
            CreateTable(
                "dbo.EzAudit",
                c => new
                    {
                        Id = c.Guid(nullable: false, identity: true),
                        AccountId = c.Guid(nullable: false),
                        CreatedDate = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.Id);
            
            CreateTable(
                "dbo.Account",
                c => new
                    {
                        Id = c.Guid(nullable: false, identity: true),
                        FirstName = c.String(maxLength: 50),
                        LastName = c.String(maxLength: 200),
                        UserId = c.String(),
                        GlobalId = c.Guid(),
                        DateCreated = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.Id);
            
            AddColumn("dbo.UserProfile", "Account_Id", c => c.Guid());
            AddColumn("dbo.Site", "AccountId", c => c.Guid(nullable: false));
            AddColumn("dbo.Project", "DateUpdated", c => c.DateTime(nullable: false, precision: 7, storeType: "datetime2"));
            AddColumn("dbo.Project", "CreatedBy", c => c.String(nullable: false, maxLength: 50));
            AddColumn("dbo.Project", "EzAuditId", c => c.Guid());
            AddColumn("dbo.Project", "AirAuditId", c => c.Guid());
            AddColumn("dbo.Project", "AccountId", c => c.Guid(nullable: false));
            AddColumn("dbo.Region", "DateCreated", c => c.DateTime(nullable: false, precision: 7, storeType: "datetime2"));
            AddColumn("dbo.Customer", "LogoImagePath", c => c.String(maxLength: 200));
            AddColumn("dbo.Customer", "AccountId", c => c.Guid(nullable: false));
            AddColumn("dbo.Compressor", "AccountId", c => c.Guid(nullable: false));
            DropForeignKey("dbo.UserSettings", "RegionId", "dbo.Region");
            DropForeignKey("dbo.Location", "RegionId", "dbo.Region");
            DropForeignKey("dbo.Utility", "UserProfileId", "dbo.UserProfile");
            DropForeignKey("dbo.Site", "UserProfileId", "dbo.UserProfile");
            DropForeignKey("dbo.UserSettings", "Id", "dbo.UserProfile");
            DropForeignKey("dbo.Project", "UserProfileId", "dbo.UserProfile");
            DropForeignKey("dbo.Customer", "UserProfileId", "dbo.UserProfile");
            DropForeignKey("dbo.Compressor", "UserProfileId", "dbo.UserProfile");
            DropIndex("dbo.UserSettings", new[] { "RegionId" });
            DropIndex("dbo.Compressor", new[] { "UserProfileId" });
            DropIndex("dbo.Utility", new[] { "UserProfileId" });
            DropIndex("dbo.Project", new[] { "UserProfileId" });
            DropIndex("dbo.Customer", new[] { "UserProfileId" });
            DropIndex("dbo.Location", new[] { "RegionId" });
            DropIndex("dbo.Site", new[] { "UserProfileId" });
            DropPrimaryKey("dbo.Region");
            AlterColumn("dbo.UserSettings", "RegionId", c => c.Guid(nullable: false));
            AlterColumn("dbo.Region", "Id", c => c.Guid(nullable: false, identity: true));
            AlterColumn("dbo.Location", "RegionId", c => c.Guid(nullable: false));
            DropColumn("dbo.Site", "UserProfileId");
            DropColumn("dbo.Project", "UserProfileId");
            DropColumn("dbo.Utility", "UserProfileId");
            DropColumn("dbo.Customer", "UserProfileId");
            DropColumn("dbo.Compressor", "UserProfileId");
            AddPrimaryKey("dbo.Region", "Id");
            CreateIndex("dbo.AccountRole", "AccountId");
            CreateIndex("dbo.AccountRole", "RoleId");
            CreateIndex("dbo.UserProfile", "Account_Id");
            CreateIndex("dbo.UserSettings", "RegionId");
            CreateIndex("dbo.SiteMemo", "SiteId");
            CreateIndex("dbo.Site", "AccountId");
            CreateIndex("dbo.Project", "EzAuditId");
            CreateIndex("dbo.Project", "AccountId");
            CreateIndex("dbo.Location", "RegionId");
            CreateIndex("dbo.Customer", "AccountId");
            CreateIndex("dbo.Compressor", "AccountId");
            AddForeignKey("dbo.UserSettings", "RegionId", "dbo.Region", "Id", cascadeDelete: true);
            AddForeignKey("dbo.Location", "RegionId", "dbo.Region", "Id", cascadeDelete: true);
            AddForeignKey("dbo.UserProfile", "Account_Id", "dbo.Account", "Id");
            AddForeignKey("dbo.Site", "AccountId", "dbo.Account", "Id", cascadeDelete: true);
            AddForeignKey("dbo.UserSettings", "Id", "dbo.Account", "Id");
            AddForeignKey("dbo.AccountRole", "AccountId", "dbo.Account", "Id", cascadeDelete: true);
            AddForeignKey("dbo.AccountRole", "RoleId", "dbo.Role", "Id", cascadeDelete: true);
            AddForeignKey("dbo.Project", "AccountId", "dbo.Account", "Id");
            AddForeignKey("dbo.Customer", "AccountId", "dbo.Account", "Id", cascadeDelete: true);
            AddForeignKey("dbo.Project", "EzAuditId", "dbo.EzAudit", "Id");
            AddForeignKey("dbo.SiteMemo", "SiteId", "dbo.Site", "Id", cascadeDelete: true);
            AddForeignKey("dbo.Compressor", "AccountId", "dbo.Account", "Id", cascadeDelete: true);
        }
    }
}
