namespace Belranor.AirSuite.Repository.Migrations {
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed class fullAuditData : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(fullAuditData));
        
        string IMigrationMetadata.Id
        {
            get { return "201903122012291_fullAuditData"; }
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
            DropForeignKey("dbo.ProjectLock", "ProjectId", "dbo.Project");
            DropForeignKey("dbo.Report", "ProjectId", "dbo.Project");
            DropForeignKey("dbo.SharedProject", "ProjectId", "dbo.Project");
            DropIndex("dbo.ProjectLock", new[] { "ProjectId" });
            DropIndex("dbo.Report", new[] { "ProjectId" });
            DropIndex("dbo.SharedProject", new[] { "ProjectId" });
            DropTable("dbo.AuditCompressorShift");
            CreateTable(
                "dbo.AuditCompressorShift",
                c => new
                    {
                        Id = c.Guid(nullable: false, identity: true),
                        ProjectId = c.Guid(nullable: false),
                        ShiftScenarioId = c.Guid(nullable: false),
                        CompressorId = c.Int(nullable: false),
                        CompressorProfileId = c.Int(nullable: false),
                        Notes = c.String(),
                        Flow = c.Decimal(nullable: false, precision: 38, scale: 18),
                        CorrectedFlow = c.Decimal(nullable: false, precision: 38, scale: 18),
                        PowerValue = c.Decimal(nullable: false, precision: 38, scale: 18),
                        SpecificPower = c.Decimal(nullable: false, precision: 38, scale: 18),
                        CreatedDate = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.Id);
            
            CreateTable(
                "dbo.AuditOutputCompressor",
                c => new
                    {
                        ProjectId = c.Guid(nullable: false),
                        CompressorId = c.Guid(nullable: false),
                        ChangesSummary = c.String(),
                    })
                .PrimaryKey(t => new { t.ProjectId, t.CompressorId });
            
            CreateTable(
                "dbo.ProjectUserStatus",
                c => new
                    {
                        ProjectId = c.Guid(nullable: false),
                        UserId = c.Guid(nullable: false),
                        ProjectStatusId = c.Int(nullable: false),
                        StatusDate = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => new { t.ProjectId, t.UserId })
                .ForeignKey("dbo.Project", t => t.ProjectId, cascadeDelete: true)
                .Index(t => t.ProjectId);
            
            CreateTable(
                "dbo.ProjectStatus",
                c => new
                    {
                        Id = c.Int(nullable: false),
                        Description = c.String(),
                    })
                .PrimaryKey(t => t.Id);
            
            AddColumn("dbo.SystemComparisonOutputSystem", "PeakDemand", c => c.Decimal(nullable: false, precision: 38, scale: 18));
            DropTable("dbo.AuditOutputCompressorRange");
            DropTable("dbo.AuditOutputSystemRange");
            DropTable("dbo.ProjectLock");
            DropTable("dbo.SharedProject");
            DropTable("dbo.SystemComparisonOutputShiftCompressor");
            DropTable("dbo.SystemComparisonOutputShift");
        }
        
        public override void Down()
        {
            CreateTable(
                "dbo.SystemComparisonOutputShift",
                c => new
                    {
                        Id = c.Guid(nullable: false, identity: true),
                        ProjectId = c.Guid(nullable: false),
                        ShiftScenarioId = c.Guid(nullable: false),
                        SortOrder = c.Int(nullable: false),
                        TotalFlow = c.Decimal(nullable: false, precision: 38, scale: 18),
                        NominalPower = c.Decimal(nullable: false, precision: 38, scale: 18),
                        PowerFlow = c.Decimal(nullable: false, precision: 38, scale: 18),
                        SpecificPower = c.Decimal(nullable: false, precision: 38, scale: 18),
                        CreatedDate = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.Id);
            
            CreateTable(
                "dbo.SystemComparisonOutputShiftCompressor",
                c => new
                    {
                        Id = c.Guid(nullable: false, identity: true),
                        ProjectId = c.Guid(nullable: false),
                        ShiftScenarioId = c.Guid(nullable: false),
                        CompressorId = c.Int(nullable: false),
                        CompressorName = c.String(),
                        CompressorProfileId = c.Int(nullable: false),
                        FlowCFM = c.Decimal(nullable: false, precision: 38, scale: 18),
                        FlowCorrectedCFM = c.Decimal(nullable: false, precision: 38, scale: 18),
                        PowerKW = c.Decimal(nullable: false, precision: 38, scale: 18),
                        SpecificPower = c.Decimal(nullable: false, precision: 38, scale: 18),
                        CreatedDate = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.Id);
            
            CreateTable(
                "dbo.SharedProject",
                c => new
                    {
                        ProjectId = c.Guid(nullable: false),
                        SharedToUserId = c.Guid(nullable: false),
                        CreatedDate = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => new { t.ProjectId, t.SharedToUserId });
            
            CreateTable(
                "dbo.ProjectLock",
                c => new
                    {
                        ProjectId = c.Guid(nullable: false),
                        UserId = c.Guid(nullable: false),
                        CreatedDate = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.ProjectId);
            
            CreateTable(
                "dbo.AuditOutputSystemRange",
                c => new
                    {
                        Id = c.Guid(nullable: false, identity: true),
                        ProjectId = c.Guid(nullable: false),
                        SortOrder = c.Int(nullable: false),
                        RangeDate = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        AverageFlow = c.Decimal(nullable: false, precision: 38, scale: 18),
                        AverageCorrectedFlow = c.Decimal(nullable: false, precision: 38, scale: 18),
                        AveragePower = c.Decimal(nullable: false, precision: 38, scale: 18),
                        AverageSpecificPower = c.Decimal(nullable: false, precision: 38, scale: 18),
                        MinFlow = c.Decimal(nullable: false, precision: 38, scale: 18),
                        MinCorrectedFlow = c.Decimal(nullable: false, precision: 38, scale: 18),
                        MinPower = c.Decimal(nullable: false, precision: 38, scale: 18),
                        MinSpecificPower = c.Decimal(nullable: false, precision: 38, scale: 18),
                        CreatedDate = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.Id);
            
            CreateTable(
                "dbo.AuditOutputCompressorRange",
                c => new
                    {
                        Id = c.Guid(nullable: false, identity: true),
                        ProjectId = c.Guid(nullable: false),
                        CompressorId = c.Guid(nullable: false),
                        CompressorName = c.String(),
                        SortOrder = c.Int(nullable: false),
                        CompressorProfileId = c.Int(nullable: false),
                        RangeDate = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        AverageFlow = c.Decimal(nullable: false, precision: 38, scale: 18),
                        AveragePower = c.Decimal(nullable: false, precision: 38, scale: 18),
                        AverageSpecificPower = c.Decimal(nullable: false, precision: 38, scale: 18),
                        MinFlow = c.Decimal(nullable: false, precision: 38, scale: 18),
                        MinPower = c.Decimal(nullable: false, precision: 38, scale: 18),
                        MinSpecificPower = c.Decimal(nullable: false, precision: 38, scale: 18),
                        CreatedDate = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.Id);
            
            DropForeignKey("dbo.ProjectUserStatus", "ProjectId", "dbo.Project");
            DropIndex("dbo.ProjectUserStatus", new[] { "ProjectId" });
            DropColumn("dbo.SystemShiftSummary", "PercentRunTime");
            DropColumn("dbo.SystemComparisonOutputSystem", "PeakDemand");
            DropColumn("dbo.AuditSystemShift", "AnnualHours");
            DropTable("dbo.ProjectStatus");
            DropTable("dbo.ProjectUserStatus");
            DropTable("dbo.AuditOutputCompressor");
            DropTable("dbo.AuditCompressorShift");
            CreateIndex("dbo.SharedProject", "ProjectId");
            CreateIndex("dbo.Report", "ProjectId");
            CreateIndex("dbo.ProjectLock", "ProjectId");
            AddForeignKey("dbo.SharedProject", "ProjectId", "dbo.Project", "Id", cascadeDelete: true);
            AddForeignKey("dbo.Report", "ProjectId", "dbo.Project", "Id", cascadeDelete: true);
            AddForeignKey("dbo.ProjectLock", "ProjectId", "dbo.Project", "Id", cascadeDelete: true);
        }
    }
}
