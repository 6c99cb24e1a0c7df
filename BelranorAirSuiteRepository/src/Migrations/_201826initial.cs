namespace Belranor.AirSuite.Repository.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed partial class _201826initial : DbMigration, IMigrationMetadata
    {
        public override void Up()
        {
            CreateTable(
                    "dbo.AssetModules",
                    c => new
                        {
                            Id = c.Int(nullable: false, identity: true),
                            CreateDate = c.DateTime(),
                            EditDate = c.DateTime(),
                            Name = c.String(maxLength: 100),
                            AssetGroup_Id = c.Int(nullable: false),
                            CreateUser_Id = c.Int(),
                            DefaultModuleMaster_Id = c.Int(),
                            EditUser_Id = c.Int(),
                        })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.AssetGroups", t => t.AssetGroup_Id, cascadeDelete: true)
                .ForeignKey("dbo.Users", t => t.CreateUser_Id)
                .ForeignKey("dbo.ModuleMasters", t => t.DefaultModuleMaster_Id)
                .ForeignKey("dbo.Users", t => t.EditUser_Id)
                .Index(t => t.Name, unique: true, name: "IX_AssetModule_Name")
                .Index(t => t.AssetGroup_Id)
                .Index(t => t.CreateUser_Id)
                .Index(t => t.DefaultModuleMaster_Id)
                .Index(t => t.EditUser_Id);
            
            CreateTable(
                    "dbo.AssetGroups",
                    c => new
                        {
                            Id = c.Int(nullable: false, identity: true),
                            CreateDate = c.DateTime(),
                            EditDate = c.DateTime(),
                            TenantId = c.String(maxLength: 128),
                            Name = c.String(maxLength: 254),
                            CreateUser_Id = c.Int(),
                            EditUser_Id = c.Int(),
                        })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Users", t => t.CreateUser_Id)
                .ForeignKey("dbo.Users", t => t.EditUser_Id)
                .Index(t => new { t.TenantId, t.Name }, name: "UIX_AssetGroup_TenantId_Name", unique: true)
                .Index(t => t.CreateUser_Id)
                .Index(t => t.EditUser_Id);
            
            CreateTable(
                    "dbo.Users",
                    c => new
                        {
                            Id = c.Int(nullable: false, identity: true),
                            CreateDate = c.DateTime(),
                            EditDate = c.DateTime(),
                            TenantId = c.String(maxLength: 128),
                            Email = c.String(maxLength: 128),
                            Name = c.String(maxLength: 128),
                            Role = c.String(maxLength: 128),
                            SettingsJson = c.String(),
                            CreateUserId = c.String(maxLength: 128),
                            CreateUser_Id = c.Int(),
                            EditUser_Id = c.Int(),
                        })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Users", t => t.CreateUser_Id)
                .ForeignKey("dbo.Users", t => t.EditUser_Id)
                .Index(t => new { t.TenantId, t.Email }, unique: true, name: "UIX_User_Email_TenantId")
                .Index(t => t.CreateUser_Id)
                .Index(t => t.EditUser_Id);
            
            CreateTable(
                    "dbo.ScoreConfigurations",
                    c => new
                        {
                            Id = c.Int(nullable: false, identity: true),
                            CreateDate = c.DateTime(),
                            EditDate = c.DateTime(),
                            PricePerKW = c.Decimal(storeType: "money"),
                            LabourCost = c.Decimal(storeType: "money"),
                        })
                .PrimaryKey(t => t.Id);
            
            CreateTable(
                    "dbo.TenantTemplates",
                    c => new
                        {
                            Id = c.Int(nullable: false, identity: true),
                            CreateDate = c.DateTime(),
                            EditDate = c.DateTime(),
                            TenantId = c.String(maxLength: 128),
                            Name = c.String(maxLength: 254),
                            ExcelData = c.Binary(),
                            CreateUser_Id = c.Int(),
                            EditUser_Id = c.Int(),
                        })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Users", t => t.CreateUser_Id)
                .ForeignKey("dbo.Users", t => t.EditUser_Id)
                .Index(t => new { t.TenantId, t.Name }, unique: true, name: "UIX_TenantTemplate_TenantId_Name")
                .Index(t => t.CreateUser_Id)
                .Index(t => t.EditUser_Id);
            
            CreateTable(
                    "dbo.TenantAdmins",
                    c => new
                        {
                            Id = c.Int(nullable: false, identity: true),
                            CreateDate = c.DateTime(),
                            EditDate = c.DateTime(),
                            Length = c.String(),
                            VFDs = c.String(),
                            NEMA4XCooler = c.String(),
                            FullVFD = c.String(),
                            RegenBlower = c.String(),
                            FFLength = c.String(),
                            SmallVFD = c.String(),
                            MediumVFD = c.String(),
                            LargeVFD = c.String(),
                            LowPressure = c.String(),
                            HighPressure = c.String(),
                            LVApp = c.String(),
                            HVApp = c.String(),
                            LVTempUpgrade = c.String(),
                            HVTempUpgrade = c.String(),
                            MediumVlocity = c.String(),
                            LargeVlocity = c.String(),
                            HiEff = c.String(),
                            Basic = c.String(),
                            Clear = c.String(),
                            Open50hp = c.String(),
                            Open60hp = c.String(),
                            OpenV3 = c.String(),
                            SilentDDControl = c.String(),
                            MS5000BaseControl = c.String(),
                            MS5000DualControl = c.String(),
                            MS5000BasicControl = c.String(),
                            N20Control = c.String(),
                            VSDControl = c.String(),
                            AFSControl = c.String(),
                            Shell7ft = c.String(),
                            Shell10ft = c.String(),
                            PanelCompressor = c.String(),
                            ElectricTank = c.String(),
                            FullFeaturedPkg = c.String(),
                            FlangedPkg = c.String(),
                            FuelGasCompressor = c.String(),
                            AirDryAndInlet = c.String(),
                            ExtendedWarranty = c.String(),
                            ElecManifoldTank = c.String(),
                            BypassMufflerUpgrade = c.String(),
                            InternalMV = c.String(),
                            VRDIntegrated = c.String(),
                            StainlessPressBoxSep = c.String(),
                            ExhaustMuffler = c.String(),
                            StandardElecBox = c.String(),
                            UpgradeElecBox = c.String(),
                            FANUCOSI = c.String(),
                            AA40Deduct = c.String(),
                            MS5000DualControl25hp = c.String(),
                            ACCapacitorsNema4X = c.String(),
                            RLWrecked = c.String(),
                            AirDryandInletHD = c.String(),
                            CustomCoolingPackages = c.String(),
                            MillVoltageControl = c.String(),
                            MilitaryGradeGold = c.String(),
                            MilitaryGradeSynDash = c.String(),
                            ExportPkg = c.String(),
                        })
                .PrimaryKey(t => t.Id);
            
            CreateTable(
                    "dbo.Tenants",
                    c => new
                        {
                            Id = c.Int(nullable: false, identity: true),
                            CreateDate = c.DateTime(),
                            EditDate = c.DateTime(),
                            TenantId = c.String(maxLength: 128),
                            Name = c.String(maxLength: 128),
                        })
                .PrimaryKey(t => t.Id)
                .Index(t => t.TenantId, unique: true, name: "UIX_Tenant_TenantId");
            
            CreateTable(
                    "dbo.SalesOrders",
                    c => new
                        {
                            Id = c.Int(nullable: false, identity: true),
                            CreateDate = c.DateTime(),
                            EditDate = c.DateTime(),
                            CustomerName = c.String(maxLength: 128),
                            ShipmentDate = c.DateTime(),
                            AssetModule_Id = c.Int(nullable: false),
                            CreateUser_Id = c.Int(),
                            EditUser_Id = c.Int(),
                        })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.AssetModules", t => t.AssetModule_Id)
                .ForeignKey("dbo.Users", t => t.CreateUser_Id)
                .ForeignKey("dbo.Users", t => t.EditUser_Id)
                .Index(t => t.AssetModule_Id)
                .Index(t => t.CreateUser_Id)
                .Index(t => t.EditUser_Id);
            
            CreateTable(
                    "dbo.ModuleMasters",
                    c => new
                        {
                            Id = c.Int(nullable: false, identity: true),
                            CreateDate = c.DateTime(),
                            EditDate = c.DateTime(),
                            TenantId = c.String(maxLength: 128),
                            Name = c.String(maxLength: 254),
                            Configuration = c.Binary(),
                            CreateUser_Id = c.Int(),
                            EditUser_Id = c.Int(),
                        })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Users", t => t.CreateUser_Id)
                .ForeignKey("dbo.Users", t => t.EditUser_Id)
                .Index(t => new { t.TenantId, t.Name }, name: "UIX_ModuleMaster_TenantId_Name", unique: true)
                .Index(t => t.CreateUser_Id)
                .Index(t => t.EditUser_Id);
            
            CreateTable(
                    "dbo.CalculationTables",
                    c => new
                        {
                            Id = c.Int(nullable: false, identity: true),
                            CreateDate = c.DateTime(),
                            EditDate = c.DateTime(),
                            Value = c.Decimal(storeType: "money"),
                            CalcTable_Id = c.Int(),
                            CreateUser_Id = c.Int(),
                            EditUser_Id = c.Int(),
                        })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Users", t => t.CreateUser_Id)
                .ForeignKey("dbo.Users", t => t.EditUser_Id)
                .Index(t => t.CreateUser_Id)
                .Index(t => t.EditUser_Id);
            
            CreateTable(
                    "dbo.Messages",
                    c => new
                        {
                            Id = c.Int(nullable: false, identity: true),
                            CreateDate = c.DateTime(),
                            CreatedBy = c.String(),
                            EditDate = c.DateTime(),
                            EditedBy = c.String(),
                            MessageType = c.String(),
                            Severity = c.Int(nullable: false),
                            MessageText = c.String(),
                            ObjectType = c.String(),
                            Tenant = c.String(),
                            Identifier = c.String(),
                            Username = c.String(),
                            Completed = c.Boolean(nullable: false),
                            OutputLog = c.String(),
                        })
                .PrimaryKey(t => t.Id);
            
            CreateTable(
                    "dbo.CalculationTables",
                    c => new
                        {
                            Id = c.Int(nullable: false, identity: true),
                            CreateDate = c.DateTime(),
                            EditDate = c.DateTime(),
                            LineItemKey = c.Int(nullable: false),
                            Length = c.Decimal(storeType: "money"),
                            VFDs = c.Decimal(storeType: "money"),
                            NEMA4XCooler = c.Decimal(storeType: "money"),
                            FullVFD = c.Decimal(storeType: "money"),
                            RegenBlower = c.Decimal(storeType: "money"),
                            FFLength = c.Decimal(storeType: "money"),
                            SmallVFD = c.Decimal(storeType: "money"),
                            MediumVFD = c.Decimal(storeType: "money"),
                            LargeVFD = c.Decimal(storeType: "money"),
                            LowPressure = c.Decimal(storeType: "money"),
                            HighPressure = c.Decimal(storeType: "money"),
                            LVApp = c.Decimal(storeType: "money"),
                            HVApp = c.Decimal(storeType: "money"),
                            LVTempUpgrade = c.Decimal(storeType: "money"),
                            HVTempUpgrade = c.Decimal(storeType: "money"),
                            MediumVlocity = c.Decimal(storeType: "money"),
                            LargeVlocity = c.Decimal(storeType: "money"),
                            HiEff = c.Decimal(storeType: "money"),
                            Basic = c.Decimal(storeType: "money"),
                            Clear = c.Decimal(storeType: "money"),
                            Open50hp = c.Decimal(storeType: "money"),
                            Open60hp = c.Decimal(storeType: "money"),
                            OpenV3 = c.Decimal(storeType: "money"),
                            SilentDDControl = c.Decimal(storeType: "money"),
                            MS5000BaseControl = c.Decimal(storeType: "money"),
                            MS5000DualControl = c.Decimal(storeType: "money"),
                            MS5000BasicControl = c.Decimal(storeType: "money"),
                            N20Control = c.Decimal(storeType: "money"),
                            VSDControl = c.Decimal(storeType: "money"),
                            AFSControl = c.Decimal(storeType: "money"),
                            Shell7ft = c.Decimal(storeType: "money"),
                            Shell10ft = c.Decimal(storeType: "money"),
                            PanelCompressor = c.Decimal(storeType: "money"),
                            ElectricTank = c.Decimal(storeType: "money"),
                            FullFeaturedPkg = c.Decimal(storeType: "money"),
                            FlangedPkg = c.Decimal(storeType: "money"),
                            FuelGasCompressor = c.Decimal(storeType: "money"),
                            AirDryAndInlet = c.Decimal(storeType: "money"),
                            ExtendedWarranty = c.Decimal(storeType: "money"),
                            ElecManifoldTank = c.Decimal(storeType: "money"),
                            BypassMufflerUpgrade = c.Decimal(storeType: "money"),
                            InternalMV = c.Decimal(storeType: "money"),
                            VRDIntegrated = c.Decimal(storeType: "money"),
                            StainlessPressBoxSep = c.Decimal(storeType: "money"),
                            ExhaustMuffler = c.Decimal(storeType: "money"),
                            StandardElecBox = c.Decimal(storeType: "money"),
                            UpgradeElecBox = c.Decimal(storeType: "money"),
                            FANUCOSI = c.Decimal(storeType: "money"),
                            AA40Deduct = c.Decimal(storeType: "money"),
                            MS5000DualControl25hp = c.Decimal(storeType: "money"),
                            ACCapacitorsNema4X = c.Decimal(storeType: "money"),
                            RLWrecked = c.Decimal(storeType: "money"),
                            AirDryandInletHD = c.Decimal(storeType: "money"),
                            CustomCoolingPackages = c.Decimal(storeType: "money"),
                            MillVoltageControl = c.Decimal(storeType: "money"),
                            MilitaryGradeGold = c.Decimal(storeType: "money"),
                            MilitaryGradeSynDash = c.Decimal(storeType: "money"),
                            ExportPkg = c.Decimal(storeType: "money"),
                            CalcTable_Id = c.Int(),
                            CreateUser_Id = c.Int(),
                            EditUser_Id = c.Int(),
                        })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Users", t => t.CreateUser_Id)
                .ForeignKey("dbo.Users", t => t.EditUser_Id)
                .Index(t => t.CreateUser_Id)
                .Index(t => t.EditUser_Id);
            
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.CalculationTables", "EditUser_Id", "dbo.Users");
            DropForeignKey("dbo.CalculationTables", "CreateUser_Id", "dbo.Users");
            DropForeignKey("dbo.AssetModules", "EditUser_Id", "dbo.Users");
            DropForeignKey("dbo.ModuleMasters", "EditUser_Id", "dbo.Users");
            DropForeignKey("dbo.ModuleMasters", "CreateUser_Id", "dbo.Users");
            DropForeignKey("dbo.AssetModules", "DefaultModuleMaster_Id", "dbo.ModuleMasters");
            DropForeignKey("dbo.AssetModules", "CreateUser_Id", "dbo.Users");
            DropForeignKey("dbo.SalesOrders", "EditUser_Id", "dbo.Users");
            DropForeignKey("dbo.SalesOrders", "CreateUser_Id", "dbo.Users");
            DropForeignKey("dbo.SalesOrders", "AssetModule_Id", "dbo.AssetModules");
            DropForeignKey("dbo.TenantTemplates", "EditUser_Id", "dbo.Users");
            DropForeignKey("dbo.TenantTemplates", "CreateUser_Id", "dbo.Users");
            DropForeignKey("dbo.AssetGroups", "EditUser_Id", "dbo.Users");
            DropForeignKey("dbo.Users", "EditUser_Id", "dbo.Users");
            DropForeignKey("dbo.Users", "CreateUser_Id", "dbo.Users");
            DropForeignKey("dbo.AssetGroups", "CreateUser_Id", "dbo.Users");
            DropForeignKey("dbo.AssetModules", "AssetGroup_Id", "dbo.AssetGroups");
            DropIndex("dbo.CalculationTables", new[] { "EditUser_Id" });
            DropIndex("dbo.CalculationTables", new[] { "CreateUser_Id" });
            DropIndex("dbo.ModuleMasters", new[] { "EditUser_Id" });
            DropIndex("dbo.ModuleMasters", new[] { "CreateUser_Id" });
            DropIndex("dbo.ModuleMasters", "UIX_ModuleMaster_TenantId_Name");
            DropIndex("dbo.AssetModules", new[] { "EditUser_Id" });
            DropIndex("dbo.AssetModules", new[] { "DefaultModuleMaster_Id" });
            DropIndex("dbo.SalesOrders", new[] { "EditUser_Id" });
            DropIndex("dbo.SalesOrders", new[] { "CreateUser_Id" });
            DropIndex("dbo.AssetModules", new[] { "CreateUser_Id" });
            DropIndex("dbo.SalesOrders", new[] { "AssetModule_Id" });
            DropIndex("dbo.Tenants", "UIX_Tenant_TenantId");
            DropIndex("dbo.TenantTemplates", new[] { "EditUser_Id" });
            DropIndex("dbo.TenantTemplates", new[] { "CreateUser_Id" });
            DropIndex("dbo.TenantTemplates", "UIX_TenantTemplate_TenantId_Name");
            DropIndex("dbo.Users", new[] { "EditUser_Id" });
            DropIndex("dbo.Users", new[] { "CreateUser_Id" });
            DropIndex("dbo.Users", "UIX_User_Email_TenantId");
            DropIndex("dbo.AssetGroups", new[] { "EditUser_Id" });
            DropIndex("dbo.AssetGroups", new[] { "CreateUser_Id" });
            DropIndex("dbo.AssetGroups", "UIX_AssetGroup_TenantId_Name");
            DropIndex("dbo.AssetModules", new[] { "AssetGroup_Id" });
            DropIndex("dbo.AssetModules", "IX_AssetModule_Name");
            DropTable("dbo.CalculationTables");
            DropTable("dbo.Messages");
            DropTable("dbo.CalculationTables");
            DropTable("dbo.ModuleMasters");
            DropTable("dbo.SalesOrders");
            DropTable("dbo.Tenants");
            DropTable("dbo.TenantAdmins");
            DropTable("dbo.TenantTemplates");
            DropTable("dbo.ScoreConfigurations");
            DropTable("dbo.Users");
            DropTable("dbo.AssetGroups");
            DropTable("dbo.AssetModules");
        }
    }
}
