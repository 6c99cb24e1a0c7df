/*
 * Reverses a database schema through Entity Framework 6 migrations and gives EF the metadata it
 * needs to place this migration in its history. The IMigrationMetadata members return an
 * identifier, used to order migrations and stored in the history rows, plus a serialized target
 * model read from the class's embedded resources. Down works in a fixed order: four helper calls
 * run first, then the listed foreign keys are dropped, then the indexes, and last the tables. That
 * order matters because SQL Server refuses to drop a table while another table's foreign key
 * constraint still references it.
 */
namespace Belranor.AirSuite.Repository.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class InitialSchema : DbMigration, IMigrationMetadata
    {
        /// <summary>
        /// Looks up resources named after this class's full type name in its own assembly. Target
        /// reads its model snapshot from here, so that resource must stay embedded with the class.
        /// </summary>
        private readonly ResourceManager Resources = new ResourceManager(typeof(InitialSchema));
        
        /// <summary>
        /// EF writes this string into its migration history and orders migrations by it. The
        /// leading digits sort first, so they set the position. Changing the value after a database
        /// was migrated makes EF treat this migration as not yet applied there.
        /// </summary>
        string IMigrationMetadata.Id
        {
            get { return "201802062024543_2018-2-6-initial"; }
        }
        
        /// <summary>
        /// No source model snapshot is supplied; Target is the only model this migration carries.
        /// </summary>
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        /// <summary>
        /// Returns the resource string keyed "Target". EF treats it as the model state after this
        /// migration and compares it with the current code model to find pending changes.
        /// ResourceManager.GetString returns null when the key is absent.
        /// </summary>
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        /// <summary>
        /// Each DropForeignKey and DropIndex call builds its constraint or index name from the
        /// table and column names under EF's default naming. A constraint or index created under
        /// any other name makes its generated statement fail, and the downgrade stops at that call.
        /// </summary>
        public override void Down()
        {
            // These helpers run before anything below is dropped, so every table, index and
            // constraint that this method removes afterwards still exists while they run.
            DropAirDryerTables();
            DropCarePackageTables();
            DropSerialTables();
            DropServicePointTables();
            // Foreign keys come first because a table cannot be dropped while a constraint on
            // another table still points at it.
            DropForeignKey("dbo.ReportSectionConfiguration", "ReportTemplateId", "dbo.ReportTemplate");
            DropForeignKey("dbo.RecentTeamActivity", "ActivityTypeId", "dbo.ActivityType");
            DropForeignKey("dbo.RecentActivity", "ActivityTypeId", "dbo.ActivityType");
            // The two foreign keys here point at CompressorType and CompressorControlType, one
            // from each column, and both are released before either of those tables is dropped.
            DropForeignKey("dbo.CompressorControlTypeCompressorType", "CompressorType_Id", "dbo.CompressorType");
            DropForeignKey("dbo.CompressorControlTypeCompressorType", "CompressorControlType_Id", "dbo.CompressorControlType");
            // Account is the principal for Site, UserSettings, AccountRole, Project, Customer and
            // Compressor. All of those keys are dropped in this block, together with Account's own
            // key to UserProfile, before Account's table goes at the very end.
            DropForeignKey("dbo.Account", "UserProfileId", "dbo.UserProfile");
            DropForeignKey("dbo.Site", "AccountId", "dbo.Account");
            DropForeignKey("dbo.UserSettings", "UserUnitSettingsId", "dbo.UserUnitSettings");
            // UserUnitSettings has six separate foreign keys to Unit, one each for volume,
            // temperature, pressure, power, flow and distance, so each one needs its own drop.
            DropForeignKey("dbo.UserUnitSettings", "VolumeUnitId", "dbo.Unit");
            DropForeignKey("dbo.UserUnitSettings", "TemperatureUnitId", "dbo.Unit");
            DropForeignKey("dbo.UserUnitSettings", "PressureUnitId", "dbo.Unit");
            DropForeignKey("dbo.UserUnitSettings", "PowerUnitId", "dbo.Unit");
            DropForeignKey("dbo.UserUnitSettings", "FlowUnitId", "dbo.Unit");
            DropForeignKey("dbo.UserUnitSettings", "DistanceUnitId", "dbo.Unit");
            // Unit itself depends on UnitType, so this key is released after the six settings keys
            // that point at Unit.
            DropForeignKey("dbo.Unit", "UnitTypeId", "dbo.UnitType");
            DropForeignKey("dbo.UserSettings", "RegionId", "dbo.Region");
            DropForeignKey("dbo.UserSettings", "DefaultUtilityId", "dbo.Utility");
            DropForeignKey("dbo.UserSettings", "AccountId", "dbo.Account");
            DropForeignKey("dbo.AccountRole", "AccountId", "dbo.Account");
            DropForeignKey("dbo.AccountRole", "RoleId", "dbo.Role");
            DropForeignKey("dbo.Project", "AccountId", "dbo.Account");
            DropForeignKey("dbo.Customer", "AccountId", "dbo.Account");
            // Project depends on Account, Customer and EzAudit, while Simulator, Report,
            // ProjectCustomer, ProjectContact, Calculator and AirAudit depend on Project. All of
            // these keys are removed in this block, so the later DropTable for Project is not
            // blocked.
            DropForeignKey("dbo.Project", "CustomerId", "dbo.Customer");
            DropForeignKey("dbo.Simulator", "ProjectId", "dbo.Project");
            DropForeignKey("dbo.SimulatorSystemComparison", "SimulatorId", "dbo.Simulator");
            // SimulatorSystem points at SimulatorSystemComparison, SimulatorUtility, SimulatorSite
            // and ShiftSet, and Eem points at SimulatorSystem. AirAudit and Shift also reference
            // ShiftSet further down, so every use of ShiftSet is released before that table is
            // dropped.
            DropForeignKey("dbo.SimulatorSystem", "SimulatorSystemComparison_Id", "dbo.SimulatorSystemComparison");
            DropForeignKey("dbo.SimulatorSystem", "Utility_Id", "dbo.SimulatorUtility");
            DropForeignKey("dbo.SimulatorSystem", "Site_Id", "dbo.SimulatorSite");
            DropForeignKey("dbo.SimulatorSystem", "ShiftSetId", "dbo.ShiftSet");
            DropForeignKey("dbo.Eem", "SimulatorSystem_Id", "dbo.SimulatorSystem");
            DropForeignKey("dbo.Simulator", "SimulatorTypeId", "dbo.SimulatorType");
            DropForeignKey("dbo.SimulatorControlComparison", "SimulatorId", "dbo.Simulator");
            // The control chain runs from SimulatorControlComparison to
            // ControlComparisonOutputSummary to ControlComparisonOutputControlSummary to
            // ControlComparisonOutputControlDataPoint, each keyed to its parent. Dropping the
            // constraints parent first is fine, because removing one constraint does not depend on
            // the others.
            DropForeignKey("dbo.ControlComparisonOutputSummary", "SimulatorControlsComparisonId", "dbo.SimulatorControlComparison");
            DropForeignKey("dbo.ControlComparisonOutputControlSummary", "ControlsComparisonId", "dbo.ControlComparisonOutputSummary");
            DropForeignKey("dbo.ControlComparisonOutputControlDataPoint", "ControlComparisonOutputControlSummaryId", "dbo.ControlComparisonOutputControlSummary");
            DropForeignKey("dbo.SimulatorControl", "SimulatorControlComparisonId", "dbo.SimulatorControlComparison");
            DropForeignKey("dbo.SimulatorBasicComparison", "SimulatorId", "dbo.Simulator");
            DropForeignKey("dbo.BasicComparisonOutputSummary", "SimulatorBasicComparisonId", "dbo.SimulatorBasicComparison");
            DropForeignKey("dbo.BasicComparisonOutputCompressorSummary", "BasicComparisonId", "dbo.BasicComparisonOutputSummary");
            DropForeignKey("dbo.BasicComparisonOutputCompressorPoint", "BasicComparisonOutputCompressorSummaryId", "dbo.BasicComparisonOutputCompressorSummary");
            DropForeignKey("dbo.SimulatorCagiCompressor", "SimulatorBasicComparisonId", "dbo.SimulatorBasicComparison");
            // SimulatorCagiCompressor is referenced through the column pair
            // SimulatorCagiCompressor_Id and SimulatorCagiCompressor_SimulatorBasicComparisonId.
            // Each of these drops must list both columns in this order, because the order is part
            // of the generated constraint name.
            DropForeignKey("dbo.SimulatorCompressorMeasurement", new[] { "SimulatorCagiCompressor_Id", "SimulatorCagiCompressor_SimulatorBasicComparisonId" }, "dbo.SimulatorCagiCompressor");
            DropForeignKey("dbo.CompressorSpecs", new[] { "SimulatorCagiCompressor_Id", "SimulatorCagiCompressor_SimulatorBasicComparisonId" }, "dbo.SimulatorCagiCompressor");
            DropForeignKey("dbo.CompressorCentrifugeSpecs", new[] { "SimulatorCagiCompressor_Id", "SimulatorCagiCompressor_SimulatorBasicComparisonId" }, "dbo.SimulatorCagiCompressor");
            DropForeignKey("dbo.CompressorCentrifugeMeasurement", new[] { "SimulatorCagiCompressor_Id", "SimulatorCagiCompressor_SimulatorBasicComparisonId" }, "dbo.SimulatorCagiCompressor");
            DropForeignKey("dbo.Report", "ProjectId", "dbo.Project");
            DropForeignKey("dbo.ReportSection", "ReportId", "dbo.Report");
            DropForeignKey("dbo.ReportSection", "ReportTemplateId", "dbo.ReportTemplate");
            DropForeignKey("dbo.ReportTemplate", "ReportTypeId", "dbo.ReportType");
            // ProjectCustomer, AirAudit, AuditUtility and AuditSite use their own Id column as the
            // foreign key. Each row therefore shares its key with a parent row: ProjectCustomer
            // and AirAudit with Project, and AuditUtility and AuditSite with AirAudit.
            DropForeignKey("dbo.ProjectCustomer", "Id", "dbo.Project");
            DropForeignKey("dbo.Project", "EzAuditId", "dbo.EzAudit");
            DropForeignKey("dbo.ProjectContact", "ProjectId", "dbo.Project");
            DropForeignKey("dbo.Calculator", "ProjectId", "dbo.Project");
            DropForeignKey("dbo.Calculator", "SiteId", "dbo.Site");
            DropForeignKey("dbo.SiteMemo", "SiteId", "dbo.Site");
            DropForeignKey("dbo.Site", "LocationId", "dbo.Location");
            // CalculatorOutput and CalculatorInput reference Calculator through the pair
            // CalculatorId and ProjectId, so each drop must name both columns.
            DropForeignKey("dbo.CalculatorOutput", new[] { "CalculatorId", "ProjectId" }, "dbo.Calculator");
            DropForeignKey("dbo.CalculatorInput", new[] { "CalculatorId", "ProjectId" }, "dbo.Calculator");
            DropForeignKey("dbo.Calculator", "CalculatorTypeId", "dbo.CalculatorType");
            DropForeignKey("dbo.AirAudit", "Id", "dbo.Project");
            DropForeignKey("dbo.AuditUtility", "Id", "dbo.AirAudit");
            DropForeignKey("dbo.AuditSite", "Id", "dbo.AirAudit");
            DropForeignKey("dbo.AirAudit", "ShiftSetId", "dbo.ShiftSet");
            DropForeignKey("dbo.Shift", "ShiftSet_Id", "dbo.ShiftSet");
            DropForeignKey("dbo.DataFile", "AirAuditId", "dbo.AirAudit");
            DropForeignKey("dbo.AuditCompressor", "AirAuditId", "dbo.AirAudit");
            // CompressorSpecs, CompressorCentrifugeSpecs and CompressorCentrifugeMeasurement each
            // link to three owners: Compressor, AuditCompressor and SimulatorCagiCompressor. Every
            // one of those links is dropped somewhere in this block before the tables themselves
            // are removed.
            DropForeignKey("dbo.CompressorSpecs", new[] { "AuditCompressor_Id", "AuditCompressor_AirAuditId" }, "dbo.AuditCompressor");
            DropForeignKey("dbo.CompressorCentrifugeSpecs", new[] { "AuditCompressor_Id", "AuditCompressor_AirAuditId" }, "dbo.AuditCompressor");
            DropForeignKey("dbo.CompressorCentrifugeMeasurement", new[] { "AuditCompressor_Id", "AuditCompressor_AirAuditId" }, "dbo.AuditCompressor");
            DropForeignKey("dbo.AuditCompressorMeasurement", new[] { "AuditCompressor_Id", "AuditCompressor_AirAuditId" }, "dbo.AuditCompressor");
            DropForeignKey("dbo.CustomerMemo", "CustomerId", "dbo.Customer");
            DropForeignKey("dbo.Customer", "LocationId", "dbo.Location");
            DropForeignKey("dbo.UtilityMemo", "UtilityId", "dbo.Utility");
            DropForeignKey("dbo.UtilityLocation", "Location_Id", "dbo.Location");
            DropForeignKey("dbo.UtilityLocation", "Utility_Id", "dbo.Utility");
            DropForeignKey("dbo.Location", "RegionId", "dbo.Region");
            // LinkedCustomer has two foreign keys to Customer, one per column, so it pairs one
            // customer row with another. Both constraints must go before Customer is dropped.
            DropForeignKey("dbo.LinkedCustomer", "LinkedCustomerId", "dbo.Customer");
            DropForeignKey("dbo.LinkedCustomer", "CustomerId", "dbo.Customer");
            DropForeignKey("dbo.Contact", "CustomerId", "dbo.Customer");
            // Compressor's own dependents, namely CompressorMemo, CompressorMeasurement and the
            // specs and centrifuge tables, are released right after its key to Account.
            DropForeignKey("dbo.Compressor", "AccountId", "dbo.Account");
            DropForeignKey("dbo.CompressorMemo", "CompressorId", "dbo.Compressor");
            DropForeignKey("dbo.CompressorMeasurement", "CompressorId", "dbo.Compressor");
            DropForeignKey("dbo.CompressorSpecs", "Compressor_Id", "dbo.Compressor");
            DropForeignKey("dbo.CompressorCentrifugeSpecs", "Compressor_Id", "dbo.Compressor");
            DropForeignKey("dbo.CompressorCentrifugeMeasurement", "CompressorId", "dbo.Compressor");
            // Indexes are dropped after the foreign keys. Each call names the index by its
            // columns, so a composite index must list its columns in the order they were indexed.
            // For example, the pair AuditCompressor_Id and AuditCompressor_AirAuditId is one
            // index, not two.
            DropIndex("dbo.CompressorControlTypeCompressorType", new[] { "CompressorType_Id" });
            DropIndex("dbo.CompressorControlTypeCompressorType", new[] { "CompressorControlType_Id" });
            DropIndex("dbo.AccountRole", new[] { "AccountId" });
            DropIndex("dbo.AccountRole", new[] { "RoleId" });
            DropIndex("dbo.UtilityLocation", new[] { "Location_Id" });
            DropIndex("dbo.UtilityLocation", new[] { "Utility_Id" });
            DropIndex("dbo.LinkedCustomer", new[] { "LinkedCustomerId" });
            DropIndex("dbo.LinkedCustomer", new[] { "CustomerId" });
            DropIndex("dbo.ReportSectionConfiguration", new[] { "ReportTemplateId" });
            DropIndex("dbo.RecentTeamActivity", new[] { "ActivityTypeId" });
            DropIndex("dbo.RecentActivity", new[] { "ActivityTypeId" });
            DropIndex("dbo.Unit", new[] { "UnitTypeId" });
            DropIndex("dbo.UserUnitSettings", new[] { "PressureUnitId" });
            DropIndex("dbo.UserUnitSettings", new[] { "VolumeUnitId" });
            DropIndex("dbo.UserUnitSettings", new[] { "TemperatureUnitId" });
            DropIndex("dbo.UserUnitSettings", new[] { "PowerUnitId" });
            DropIndex("dbo.UserUnitSettings", new[] { "FlowUnitId" });
            DropIndex("dbo.UserUnitSettings", new[] { "DistanceUnitId" });
            DropIndex("dbo.UserSettings", new[] { "DefaultUtilityId" });
            DropIndex("dbo.UserSettings", new[] { "UserUnitSettingsId" });
            DropIndex("dbo.UserSettings", new[] { "RegionId" });
            DropIndex("dbo.UserSettings", new[] { "AccountId" });
            DropIndex("dbo.Eem", new[] { "SimulatorSystem_Id" });
            DropIndex("dbo.SimulatorSystem", new[] { "SimulatorSystemComparison_Id" });
            DropIndex("dbo.SimulatorSystem", new[] { "Utility_Id" });
            DropIndex("dbo.SimulatorSystem", new[] { "Site_Id" });
            DropIndex("dbo.SimulatorSystem", new[] { "ShiftSetId" });
            DropIndex("dbo.SimulatorSystemComparison", new[] { "SimulatorId" });
            DropIndex("dbo.ControlComparisonOutputControlDataPoint", new[] { "ControlComparisonOutputControlSummaryId" });
            DropIndex("dbo.ControlComparisonOutputControlSummary", new[] { "ControlsComparisonId" });
            DropIndex("dbo.ControlComparisonOutputSummary", new[] { "SimulatorControlsComparisonId" });
            DropIndex("dbo.SimulatorControl", new[] { "SimulatorControlComparisonId" });
            DropIndex("dbo.SimulatorControlComparison", new[] { "SimulatorId" });
            DropIndex("dbo.BasicComparisonOutputCompressorPoint", new[] { "BasicComparisonOutputCompressorSummaryId" });
            DropIndex("dbo.BasicComparisonOutputCompressorSummary", new[] { "BasicComparisonId" });
            DropIndex("dbo.BasicComparisonOutputSummary", new[] { "SimulatorBasicComparisonId" });
            // This is the composite index behind the two-column key to SimulatorCagiCompressor,
            // and it is dropped as a single index.
            DropIndex("dbo.SimulatorCompressorMeasurement", new[] { "SimulatorCagiCompressor_Id", "SimulatorCagiCompressor_SimulatorBasicComparisonId" });
            DropIndex("dbo.SimulatorCagiCompressor", new[] { "SimulatorBasicComparisonId" });
            DropIndex("dbo.SimulatorBasicComparison", new[] { "SimulatorId" });
            DropIndex("dbo.Simulator", new[] { "SimulatorTypeId" });
            DropIndex("dbo.Simulator", new[] { "ProjectId" });
            DropIndex("dbo.ReportTemplate", new[] { "ReportTypeId" });
            DropIndex("dbo.ReportSection", new[] { "ReportId" });
            DropIndex("dbo.ReportSection", new[] { "ReportTemplateId" });
            DropIndex("dbo.Report", new[] { "ProjectId" });
            // The index on Id backs the same column that serves as ProjectCustomer's foreign key
            // to Project.
            DropIndex("dbo.ProjectCustomer", new[] { "Id" });
            DropIndex("dbo.ProjectContact", new[] { "ProjectId" });
            DropIndex("dbo.SiteMemo", new[] { "SiteId" });
            DropIndex("dbo.Site", new[] { "LocationId" });
            DropIndex("dbo.Site", new[] { "AccountId" });
            DropIndex("dbo.CalculatorOutput", new[] { "CalculatorId", "ProjectId" });
            DropIndex("dbo.CalculatorInput", new[] { "CalculatorId", "ProjectId" });
            DropIndex("dbo.Calculator", new[] { "CalculatorTypeId" });
            DropIndex("dbo.Calculator", new[] { "SiteId" });
            DropIndex("dbo.Calculator", new[] { "ProjectId" });
            DropIndex("dbo.AuditUtility", new[] { "Id" });
            DropIndex("dbo.AuditSite", new[] { "Id" });
            DropIndex("dbo.Shift", new[] { "ShiftSet_Id" });
            DropIndex("dbo.DataFile", new[] { "AirAuditId" });
            DropIndex("dbo.AuditCompressorMeasurement", new[] { "AuditCompressor_Id", "AuditCompressor_AirAuditId" });
            DropIndex("dbo.AuditCompressor", new[] { "AirAuditId" });
            DropIndex("dbo.AirAudit", new[] { "ShiftSetId" });
            // AirAudit keeps a separate index on Id, because that column doubles as its foreign
            // key to Project.
            DropIndex("dbo.AirAudit", new[] { "Id" });
            DropIndex("dbo.Project", new[] { "CustomerId" });
            DropIndex("dbo.Project", new[] { "EzAuditId" });
            DropIndex("dbo.Project", new[] { "AccountId" });
            DropIndex("dbo.CustomerMemo", new[] { "CustomerId" });
            DropIndex("dbo.UtilityMemo", new[] { "UtilityId" });
            DropIndex("dbo.Location", new[] { "RegionId" });
            DropIndex("dbo.Contact", new[] { "CustomerId" });
            DropIndex("dbo.Customer", new[] { "LocationId" });
            DropIndex("dbo.Customer", new[] { "AccountId" });
            DropIndex("dbo.CompressorMemo", new[] { "CompressorId" });
            DropIndex("dbo.CompressorMeasurement", new[] { "CompressorId" });
            // CompressorSpecs has three indexes, one per owner link, matching the three foreign
            // keys dropped earlier. CompressorCentrifugeSpecs and CompressorCentrifugeMeasurement
            // follow the same pattern.
            DropIndex("dbo.CompressorSpecs", new[] { "SimulatorCagiCompressor_Id", "SimulatorCagiCompressor_SimulatorBasicComparisonId" });
            DropIndex("dbo.CompressorSpecs", new[] { "AuditCompressor_Id", "AuditCompressor_AirAuditId" });
            DropIndex("dbo.CompressorSpecs", new[] { "Compressor_Id" });
            DropIndex("dbo.CompressorCentrifugeSpecs", new[] { "SimulatorCagiCompressor_Id", "SimulatorCagiCompressor_SimulatorBasicComparisonId" });
            DropIndex("dbo.CompressorCentrifugeSpecs", new[] { "AuditCompressor_Id", "AuditCompressor_AirAuditId" });
            DropIndex("dbo.CompressorCentrifugeSpecs", new[] { "Compressor_Id" });
            DropIndex("dbo.CompressorCentrifugeMeasurement", new[] { "SimulatorCagiCompressor_Id", "SimulatorCagiCompressor_SimulatorBasicComparisonId" });
            DropIndex("dbo.CompressorCentrifugeMeasurement", new[] { "AuditCompressor_Id", "AuditCompressor_AirAuditId" });
            DropIndex("dbo.CompressorCentrifugeMeasurement", new[] { "CompressorId" });
            DropIndex("dbo.Compressor", new[] { "AccountId" });
            DropIndex("dbo.Account", new[] { "UserProfileId" });
            // Tables are dropped last. With every listed constraint already gone, no foreign key
            // from this method blocks these drops. The tables built from paired foreign keys go
            // first.
            DropTable("dbo.CompressorControlTypeCompressorType");
            DropTable("dbo.AccountRole");
            DropTable("dbo.UtilityLocation");
            DropTable("dbo.LinkedCustomer");
            // UserToken appears in no DropForeignKey or DropIndex call here, so only its table
            // drop is needed.
            DropTable("dbo.UserToken");
            DropTable("dbo.ReportSectionConfiguration");
            DropTable("dbo.RecentTeamActivity");
            DropTable("dbo.ActivityType");
            DropTable("dbo.RecentActivity");
            // Manufacturer, the two Lookup tables and Language are likewise dropped without any
            // earlier constraint or index step.
            DropTable("dbo.Manufacturer");
            DropTable("dbo.LookupVaporPressure");
            DropTable("dbo.LookupElevationPressure");
            DropTable("dbo.Language");
            DropTable("dbo.CompressorControlType");
            DropTable("dbo.CompressorType");
            // The four AuditOutput tables appear in no earlier call in this method, so nothing
            // prepares them before their drops.
            DropTable("dbo.AuditOutputSystemSummary");
            DropTable("dbo.AuditOutputSystemPoint");
            DropTable("dbo.AuditOutputCompressorSummary");
            DropTable("dbo.AuditOutputCompressorPoint");
            DropTable("dbo.Address");
            // UserProfile is dropped before Account even though Account referenced it. This works
            // because that foreign key was removed at the top of the constraint block.
            DropTable("dbo.UserProfile");
            DropTable("dbo.UnitType");
            DropTable("dbo.Unit");
            DropTable("dbo.UserUnitSettings");
            DropTable("dbo.UserSettings");
            DropTable("dbo.Role");
            DropTable("dbo.SimulatorUtility");
            DropTable("dbo.SimulatorSite");
            DropTable("dbo.Eem");
            DropTable("dbo.SimulatorSystem");
            DropTable("dbo.SimulatorSystemComparison");
            DropTable("dbo.SimulatorType");
            DropTable("dbo.ControlComparisonOutputControlDataPoint");
            DropTable("dbo.ControlComparisonOutputControlSummary");
            DropTable("dbo.ControlComparisonOutputSummary");
            DropTable("dbo.SimulatorControl");
            DropTable("dbo.SimulatorControlComparison");
            DropTable("dbo.BasicComparisonOutputCompressorPoint");
            DropTable("dbo.BasicComparisonOutputCompressorSummary");
            DropTable("dbo.BasicComparisonOutputSummary");
            DropTable("dbo.SimulatorCompressorMeasurement");
            DropTable("dbo.SimulatorCagiCompressor");
            DropTable("dbo.SimulatorBasicComparison");
            // Simulator is dropped after its comparison and system tables. With their keys already
            // released, this order is not what allows the drop.
            DropTable("dbo.Simulator");
            DropTable("dbo.ReportType");
            DropTable("dbo.ReportTemplate");
            DropTable("dbo.ReportSection");
            DropTable("dbo.Report");
            DropTable("dbo.ProjectCustomer");
            DropTable("dbo.EzAudit");
            DropTable("dbo.ProjectContact");
            DropTable("dbo.SiteMemo");
            DropTable("dbo.Site");
            DropTable("dbo.CalculatorOutput");
            DropTable("dbo.CalculatorInput");
            DropTable("dbo.CalculatorType");
            // Calculator follows CalculatorOutput, CalculatorInput and CalculatorType, whose
            // two-column and single-column links to it were all released above.
            DropTable("dbo.Calculator");
            DropTable("dbo.AuditUtility");
            DropTable("dbo.AuditSite");
            DropTable("dbo.Shift");
            DropTable("dbo.ShiftSet");
            DropTable("dbo.DataFile");
            DropTable("dbo.AuditCompressorMeasurement");
            DropTable("dbo.AuditCompressor");
            // AirAudit follows AuditCompressor, DataFile, AuditSite and AuditUtility, the tables
            // that pointed at it.
            DropTable("dbo.AirAudit");
            DropTable("dbo.Project");
            DropTable("dbo.CustomerMemo");
            DropTable("dbo.UtilityMemo");
            DropTable("dbo.Utility");
            DropTable("dbo.Region");
            DropTable("dbo.Location");
            DropTable("dbo.Contact");
            DropTable("dbo.Customer");
            DropTable("dbo.CompressorMemo");
            DropTable("dbo.CompressorMeasurement");
            // CompressorSpecs can go now, because all three owner links and their indexes were
            // removed earlier.
            DropTable("dbo.CompressorSpecs");
            DropTable("dbo.CompressorCentrifugeSpecs");
            DropTable("dbo.CompressorCentrifugeMeasurement");
            DropTable("dbo.Compressor");
            // Account was the principal for more foreign keys than any other table dropped in this
            // method, and its own key to UserProfile was released first.
            DropTable("dbo.Account");
        }
    }
}
