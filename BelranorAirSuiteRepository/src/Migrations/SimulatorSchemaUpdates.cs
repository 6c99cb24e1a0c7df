namespace Belranor.AirSuite.Repository.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed partial class SimulatorSchemaUpdates : DbMigration
    {
        public override void Up()
        {
            DropForeignKey("dbo.SimulatorBasicComparison", "SimulatorId", "dbo.Simulator");
            DropForeignKey("dbo.SimulatorControl", "SimulatorControlComparisonId", "dbo.SimulatorControlComparison");
            DropForeignKey("dbo.ControlComparisonOutputSummary", "SimulatorControlsComparisonId", "dbo.SimulatorControlComparison");
            DropForeignKey("dbo.SimulatorControlComparison", "SimulatorId", "dbo.Simulator");
            DropForeignKey("dbo.Eem", "SimulatorSystem_Id", "dbo.SimulatorSystem");
            DropForeignKey("dbo.SimulatorSystem", "ShiftSetId", "dbo.ShiftSet");
            DropForeignKey("dbo.SimulatorSystem", "Site_Id", "dbo.SimulatorSite");
            DropForeignKey("dbo.SimulatorSystem", "Utility_Id", "dbo.SimulatorUtility");
            DropForeignKey("dbo.SimulatorSystem", "SimulatorSystemComparison_Id", "dbo.SimulatorSystemComparison");
            DropForeignKey("dbo.SimulatorSystemComparison", "SimulatorId", "dbo.Simulator");
            DropForeignKey("dbo.SimulatorCagiCompressor", "SimulatorBasicComparisonId", "dbo.SimulatorBasicComparison");
            DropForeignKey("dbo.BasicComparisonOutputSummary", "SimulatorBasicComparisonId", "dbo.SimulatorBasicComparison");
            DropIndex("dbo.SimulatorBasicComparison", new[] { "SimulatorId" });
            DropIndex("dbo.SimulatorControlComparison", new[] { "SimulatorId" });
            DropIndex("dbo.SimulatorControl", new[] { "SimulatorControlComparisonId" });
            DropIndex("dbo.ControlComparisonOutputSummary", new[] { "SimulatorControlsComparisonId" });
            DropIndex("dbo.SimulatorSystemComparison", new[] { "SimulatorId" });
            DropIndex("dbo.SimulatorSystem", new[] { "ShiftSetId" });
            DropIndex("dbo.SimulatorSystem", new[] { "Site_Id" });
            DropIndex("dbo.SimulatorSystem", new[] { "Utility_Id" });
            DropIndex("dbo.SimulatorSystem", new[] { "SimulatorSystemComparison_Id" });
            DropIndex("dbo.Eem", new[] { "SimulatorSystem_Id" });
            DropPrimaryKey("dbo.Simulator");
            DropPrimaryKey("dbo.SimulatorBasicComparison");
            AddColumn("dbo.SimulatorCagiCompressor", "SimulatorId", c => c.Guid(nullable: false));
            AddColumn("dbo.ControlComparisonOutputSummary", "SimulatorId", c => c.Guid(nullable: false));
            AddColumn("dbo.ControlComparisonOutputSummary", "ProjectId", c => c.Guid(nullable: false));
            AlterColumn("dbo.Simulator", "Id", c => c.Guid(nullable: false));
            AlterColumn("dbo.SimulatorBasicComparison", "Id", c => c.Guid(nullable: false, identity: true));
            AddPrimaryKey("dbo.Simulator", "Id");
            AddPrimaryKey("dbo.SimulatorBasicComparison", "Id");
            AddForeignKey("dbo.SimulatorCagiCompressor", "SimulatorBasicComparisonId", "dbo.SimulatorBasicComparison", "Id", cascadeDelete: true);
            AddForeignKey("dbo.BasicComparisonOutputSummary", "SimulatorBasicComparisonId", "dbo.SimulatorBasicComparison", "Id", cascadeDelete: true);
            DropColumn("dbo.SimulatorBasicComparison", "VersionNumber");
            DropColumn("dbo.SimulatorBasicComparison", "VersionName");
            DropTable("dbo.SimulatorControlComparison");
            DropTable("dbo.SimulatorSystemComparison");
            DropTable("dbo.SimulatorSystem");
            DropTable("dbo.Eem");
            DropTable("dbo.SimulatorSite");
            DropTable("dbo.SimulatorUtility");
        }
        
        public override void Down()
        {
            CreateTable(
                "dbo.SimulatorUtility",
                c => new
                    {
                        Id = c.Guid(nullable: false),
                        Name = c.String(),
                        WeeklyHoursOfOperations = c.Decimal(nullable: false, precision: 38, scale: 18),
                        PowerCost = c.Decimal(nullable: false, precision: 38, scale: 18),
                        MaintenanceDue = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.Id);
            
            CreateTable(
                "dbo.SimulatorSite",
                c => new
                    {
                        Id = c.Guid(nullable: false),
                        Name = c.String(),
                        InputAirPressure = c.Decimal(nullable: false, precision: 38, scale: 18),
                        InputAirTemp = c.Decimal(nullable: false, precision: 38, scale: 18),
                        Elevation = c.Decimal(nullable: false, precision: 38, scale: 18),
                        MaintenanceDue = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.Id);
            
            CreateTable(
                "dbo.Eem",
                c => new
                    {
                        Id = c.Guid(nullable: false),
                        Name = c.String(),
                        Target = c.Decimal(nullable: false, precision: 38, scale: 18),
                        DesignFlow = c.Decimal(nullable: false, precision: 38, scale: 18),
                        DesignPower = c.Decimal(nullable: false, precision: 38, scale: 18),
                        DesignPressure = c.Decimal(nullable: false, precision: 38, scale: 18),
                        DesignAmperage = c.Decimal(nullable: false, precision: 38, scale: 18),
                        DesignEfficiency = c.Decimal(nullable: false, precision: 38, scale: 18),
                        Installed = c.Boolean(nullable: false),
                        MaintenanceDue = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        SimulatorSystem_Id = c.Guid(),
                    })
                .PrimaryKey(t => t.Id);
            
            CreateTable(
                "dbo.SimulatorSystem",
                c => new
                    {
                        Id = c.Guid(nullable: false),
                        Name = c.String(),
                        ProjectId = c.Guid(),
                        ShiftSetId = c.Guid(nullable: false),
                        WaterRecovery = c.Decimal(nullable: false, precision: 38, scale: 18),
                        AmbientWaterTemp = c.String(),
                        AmbientWaterPressure = c.String(),
                        WaterConsumptionCost = c.Decimal(nullable: false, precision: 38, scale: 18),
                        MhrConsumptionCost = c.Decimal(nullable: false, precision: 38, scale: 18),
                        FacilityFlow = c.Decimal(nullable: false, precision: 38, scale: 18),
                        MaintenanceDue = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        Site_Id = c.Guid(),
                        Utility_Id = c.Guid(),
                        SimulatorSystemComparison_Id = c.Guid(),
                    })
                .PrimaryKey(t => t.Id);
            
            CreateTable(
                "dbo.SimulatorSystemComparison",
                c => new
                    {
                        Id = c.Guid(nullable: false),
                        SimulatorId = c.Guid(nullable: false),
                        TotalWaterCosts = c.Decimal(nullable: false, precision: 38, scale: 18),
                        Flow = c.Int(nullable: false),
                        SystemType = c.String(),
                        MaintenanceDue = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.Id);
            
            CreateTable(
                "dbo.SimulatorControl",
                c => new
                    {
                        Id = c.Guid(nullable: false, identity: true),
                        SimulatorControlComparisonId = c.Guid(nullable: false),
                        SystemId = c.Guid(),
                        ControlStrategy = c.String(),
                        TotalFacilityPower = c.Int(nullable: false),
                        FacilityEnergy = c.Int(nullable: false),
                        ControlStrategyLevel = c.String(),
                        SystemLevel = c.String(),
                        BlowdownStrategy = c.String(),
                        LoadProfile = c.Decimal(nullable: false, precision: 38, scale: 18),
                        AnnualEnergyCost = c.Decimal(nullable: false, precision: 38, scale: 18),
                        AnnualIdleEnergyCost = c.Decimal(nullable: false, precision: 38, scale: 18),
                        Datetime = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.Id);
            
            CreateTable(
                "dbo.SimulatorControlComparison",
                c => new
                    {
                        Id = c.Guid(nullable: false),
                        VersionName = c.String(),
                        SimulatorId = c.Guid(nullable: false),
                        AnnualEnergyCost = c.Decimal(nullable: false, precision: 38, scale: 18),
                        AnnualIdleCost = c.Decimal(nullable: false, precision: 38, scale: 18),
                        AnnualLoadedCost = c.Decimal(nullable: false, precision: 38, scale: 18),
                        AnnualUnLoadedCost = c.Decimal(nullable: false, precision: 38, scale: 18),
                        AnnualBlowDownCost = c.Decimal(nullable: false, precision: 38, scale: 18),
                        BaselineSystemVersion = c.Int(nullable: false),
                        BaselineSystemName = c.String(),
                        MaintenanceDue = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.Id);
            
            AddColumn("dbo.SimulatorBasicComparison", "VersionName", c => c.String());
            AddColumn("dbo.SimulatorBasicComparison", "VersionNumber", c => c.Int(nullable: false));
            DropForeignKey("dbo.UserUnitSettings", "Id", "dbo.UserSettings");
            DropForeignKey("dbo.BasicComparisonOutputSummary", "SimulatorBasicComparisonId", "dbo.SimulatorBasicComparison");
            DropForeignKey("dbo.SimulatorCagiCompressor", "SimulatorBasicComparisonId", "dbo.SimulatorBasicComparison");
            DropForeignKey("dbo.UserSettings", "Id", "dbo.Account");
            DropIndex("dbo.UserProfile", new[] { "Account_Id" });
            DropIndex("dbo.UserUnitSettings", new[] { "Id" });
            DropIndex("dbo.UserSettings", new[] { "Id" });
            DropPrimaryKey("dbo.UserUnitSettings");
            DropPrimaryKey("dbo.UserSettings");
            DropPrimaryKey("dbo.SimulatorBasicComparison");
            DropPrimaryKey("dbo.Simulator");
            AlterColumn("dbo.UserUnitSettings", "Id", c => c.Guid(nullable: false, identity: true));
            AlterColumn("dbo.UserSettings", "Id", c => c.Guid(nullable: false, identity: true));
            AlterColumn("dbo.SimulatorBasicComparison", "Id", c => c.Guid(nullable: false));
            AlterColumn("dbo.Simulator", "Id", c => c.Guid(nullable: false, identity: true));
            DropColumn("dbo.ControlComparisonOutputSummary", "ProjectId");
            DropColumn("dbo.ControlComparisonOutputSummary", "SimulatorId");
            DropColumn("dbo.SimulatorCagiCompressor", "SimulatorId");
            AddPrimaryKey("dbo.UserUnitSettings", "Id");
            AddPrimaryKey("dbo.UserSettings", "Id");
            AddPrimaryKey("dbo.SimulatorBasicComparison", "Id");
            AddPrimaryKey("dbo.Simulator", "Id");
            RenameColumn(table: "dbo.UserUnitSettings", name: "Id", newName: "UserUnitSettingsId");
            RenameColumn(table: "dbo.UserProfile", name: "Account_Id", newName: "UserProfileId");
            RenameColumn(table: "dbo.UserSettings", name: "Id", newName: "AccountId");
            AddColumn("dbo.UserUnitSettings", "Id", c => c.Guid(nullable: false, identity: true));
            AddColumn("dbo.UserSettings", "Id", c => c.Guid(nullable: false, identity: true));
            CreateIndex("dbo.UserSettings", "UserUnitSettingsId");
            CreateIndex("dbo.UserSettings", "AccountId");
            CreateIndex("dbo.Eem", "SimulatorSystem_Id");
            CreateIndex("dbo.SimulatorSystem", "SimulatorSystemComparison_Id");
            CreateIndex("dbo.SimulatorSystem", "Utility_Id");
            CreateIndex("dbo.SimulatorSystem", "Site_Id");
            CreateIndex("dbo.SimulatorSystem", "ShiftSetId");
            CreateIndex("dbo.SimulatorSystemComparison", "SimulatorId");
            CreateIndex("dbo.ControlComparisonOutputSummary", "SimulatorControlsComparisonId");
            CreateIndex("dbo.SimulatorControl", "SimulatorControlComparisonId");
            CreateIndex("dbo.SimulatorControlComparison", "SimulatorId");
            CreateIndex("dbo.SimulatorBasicComparison", "SimulatorId");
            CreateIndex("dbo.Account", "UserProfileId");
            AddForeignKey("dbo.UserSettings", "UserUnitSettingsId", "dbo.UserUnitSettings", "Id");
            AddForeignKey("dbo.BasicComparisonOutputSummary", "SimulatorBasicComparisonId", "dbo.SimulatorBasicComparison", "Id", cascadeDelete: true);
            AddForeignKey("dbo.SimulatorCagiCompressor", "SimulatorBasicComparisonId", "dbo.SimulatorBasicComparison", "Id", cascadeDelete: true);
            AddForeignKey("dbo.UserSettings", "AccountId", "dbo.Account", "Id", cascadeDelete: true);
            AddForeignKey("dbo.SimulatorSystemComparison", "SimulatorId", "dbo.Simulator", "Id", cascadeDelete: true);
            AddForeignKey("dbo.SimulatorSystem", "SimulatorSystemComparison_Id", "dbo.SimulatorSystemComparison", "Id");
            AddForeignKey("dbo.SimulatorSystem", "Utility_Id", "dbo.SimulatorUtility", "Id");
            AddForeignKey("dbo.SimulatorSystem", "Site_Id", "dbo.SimulatorSite", "Id");
            AddForeignKey("dbo.SimulatorSystem", "ShiftSetId", "dbo.ShiftSet", "Id", cascadeDelete: true);
            AddForeignKey("dbo.Eem", "SimulatorSystem_Id", "dbo.SimulatorSystem", "Id");
            AddForeignKey("dbo.SimulatorControlComparison", "SimulatorId", "dbo.Simulator", "Id", cascadeDelete: true);
            AddForeignKey("dbo.ControlComparisonOutputSummary", "SimulatorControlsComparisonId", "dbo.SimulatorControlComparison", "Id", cascadeDelete: true);
            AddForeignKey("dbo.SimulatorControl", "SimulatorControlComparisonId", "dbo.SimulatorControlComparison", "Id", cascadeDelete: true);
            AddForeignKey("dbo.SimulatorBasicComparison", "SimulatorId", "dbo.Simulator", "Id", cascadeDelete: true);
        }
    }
}
