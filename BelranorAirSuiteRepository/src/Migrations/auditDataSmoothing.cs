/*
 * Moves audit output storage from per-point rows to per-range rows and adds histogram storage, as
 * one Entity Framework 6 code-first migration. Up creates the range and histogram tables, adds an
 * integer Index column to three compressor tables, drops the two point tables and widens
 * Location.Abbreviation. Down reverses those steps and recreates the point tables empty, with
 * their earlier columns. The designer half of this partial class supplies the migration Id and the
 * stored model snapshot that Entity Framework compares against, so both halves must stay together.
 */
namespace Belranor.AirSuite.Repository.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class auditDataSmoothing : DbMigration
    {
        /// <summary>
        /// None of the new tables declares a foreign key, so creating them does not depend on the
        /// tables dropped further down. No data is copied from the point tables into the range
        /// tables. Every row in AuditOutputCompressorPoint and AuditOutputSystemPoint is lost when
        /// they are dropped.
        /// </summary>
        public override void Up()
        {
            // The only key is the database-generated Guid Id. Nothing here makes CompressorIndex
            // plus Range unique, so duplicate pairs can be stored unless the application prevents
            // them. Decimal(38,18) keeps 20 digits before the point and 18 after, so 12345.5 is
            // stored as 12345.500000000000000000. Token has no maxLength and so becomes an
            // unbounded string column. CreatedBy_ID and UpdatedBy_ID are plain non-null Guids with
            // no foreign key declared here.
            CreateTable(
                "dbo.AuditOutputCompressorRange",
                c => new
                    {
                        Id = c.Guid(nullable: false, identity: true),
                        CreatedBy_ID = c.Guid(nullable: false),
                        UpdatedBy_ID = c.Guid(nullable: false),
                        Token = c.String(),
                        CompressorIndex = c.Int(nullable: false),
                        Range = c.Int(nullable: false),
                        CreatedOn = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        CompressorKW = c.Decimal(nullable: false, precision: 38, scale: 18),
                        SpecificPower = c.Decimal(nullable: false, precision: 38, scale: 18),
                        DeliveredFlow = c.Decimal(nullable: false, precision: 38, scale: 18),
                        DischargeTemperature = c.Decimal(nullable: false, precision: 38, scale: 18),
                        DewpointTemperature = c.Decimal(nullable: false, precision: 38, scale: 18),
                        FlowRatio = c.Decimal(nullable: false, precision: 38, scale: 18),
                        ModifiedOn = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.Id);
            
            // This is the system-level counterpart of the compressor range table. It has no
            // CompressorIndex, UpdatedBy_ID or Token column, and it adds cost, estimate and
            // savings figures. Its datetime2(7) columns keep 100-nanosecond resolution, finer than
            // the legacy datetime type.
            CreateTable(
                "dbo.AuditOutputSystemRange",
                c => new
                    {
                        Id = c.Guid(nullable: false, identity: true),
                        CreatedBy_ID = c.Guid(nullable: false),
                        Range = c.Int(nullable: false),
                        CreatedOn = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        CompressorKW = c.Decimal(nullable: false, precision: 38, scale: 18),
                        SpecificPower = c.Decimal(nullable: false, precision: 38, scale: 18),
                        DeliveredFlow = c.Decimal(nullable: false, precision: 38, scale: 18),
                        ChangeoverCost = c.Decimal(nullable: false, precision: 38, scale: 18),
                        EstimatedFlow = c.Decimal(nullable: false, precision: 38, scale: 18),
                        EstimatedKW = c.Decimal(nullable: false, precision: 38, scale: 18),
                        TargetSavings = c.Decimal(nullable: false, precision: 38, scale: 18),
                        PowerSavings = c.Decimal(nullable: false, precision: 38, scale: 18),
                        ModifiedOn = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.Id);
            
            // Time and TimePercent are stored as text, so sorting or summing them needs parsing
            // first. The power and hour figures are decimal(38,18). The three index columns are
            // non-null ints. Because the table is new and has no rows, they need no default here,
            // unlike the Index columns added below.
            CreateTable(
                "dbo.HistogramBar",
                c => new
                    {
                        Id = c.Guid(nullable: false, identity: true),
                        CreatedBy_ID = c.Guid(nullable: false),
                        CompressorIndex = c.Int(nullable: false),
                        BinIndex = c.Int(nullable: false),
                        ModeIndex = c.Int(nullable: false),
                        Time = c.String(),
                        TimePercent = c.String(),
                        Power = c.Decimal(nullable: false, precision: 38, scale: 18),
                        SpecificPower = c.Decimal(nullable: false, precision: 38, scale: 18),
                        RunHours = c.Decimal(nullable: false, precision: 38, scale: 18),
                        TotalHours = c.Decimal(nullable: false, precision: 38, scale: 18),
                        ModifiedOn = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.Id);
            
            // Existing rows must receive a value because the column is not nullable and no default
            // is given here. Every existing row gets the same generated default, not a real end
            // date.
            // For these three Index columns, all existing rows receive one shared value. Index is
            // therefore not distinct across old rows until it is filled in.
            AddColumn("dbo.AuditCompressor", "Index", c => c.Int(nullable: false));
            AddColumn("dbo.SimulatorCagiCompressor", "Index", c => c.Int(nullable: false));
            AddColumn("dbo.Compressor", "Index", c => c.Int(nullable: false));
            // DropTable removes the table together with all of its rows. Down recreates only the
            // structure, so a round trip of Up then Down leaves both point tables empty.
            DropTable("dbo.AuditOutputCompressorPoint");
            DropTable("dbo.AuditOutputSystemPoint");
            // Widening from 10 to 100 characters keeps all existing values. With no unicode flag
            // given, the column stays a Unicode string type.
            AlterColumn("dbo.Location", "Abbreviation", c => c.String(maxLength: 100));
        }
        
        /// <summary>
        /// Undoes Up by recreating the point tables with IsValid and the point-specific columns in
        /// place of Range, then removing the Index columns and the range and histogram tables.
        /// Every recreated table starts empty.
        /// </summary>
        public override void Down()
        {
            CreateTable(
                "dbo.CompressorCentrifugeSpecs",
                c => new
                    {
                        Id = c.Guid(nullable: false),
                        CreatedOn = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        MaxAmperage = c.Decimal(nullable: false, precision: 38, scale: 18),
                        VoltageFactor = c.Decimal(nullable: false, precision: 38, scale: 18),
                        LoadFactor = c.Decimal(nullable: false, precision: 38, scale: 18),
                        RatedMotorPower = c.Decimal(nullable: false, precision: 38, scale: 18),
                        FullLoadPower = c.Decimal(nullable: false, precision: 38, scale: 18),
                        Motor15HpFlaAt460V = c.Decimal(nullable: false, precision: 38, scale: 18),
                        Motor10HpFlaAt460V = c.Decimal(nullable: false, precision: 38, scale: 18),
                        Motor5HpFlaAt460V = c.Decimal(nullable: false, precision: 38, scale: 18),
                        MotorEfficiency15HpAt460V = c.Decimal(nullable: false, precision: 38, scale: 18),
                        MotorEfficiency10HpAt460V = c.Decimal(nullable: false, precision: 38, scale: 18),
                        MotorEfficiency5HpAt460V = c.Decimal(nullable: false, precision: 38, scale: 18),
                        FluidPower109And150PsigHpAt430F = c.Decimal(nullable: false, precision: 38, scale: 18),
                        FluidPower98And150PsigHpAt430F = c.Decimal(nullable: false, precision: 38, scale: 18),
                        StagingMethod = c.Int(nullable: false),
                        StagingPressure = c.Decimal(nullable: false, precision: 38, scale: 18),
                    })
                .PrimaryKey(t => t.Id);
            
            // Compared with AuditOutputSystemRange, this table has Specification and IsValid
            // instead of Range. It has SystemFlow, SystemKW and SystemCost instead of the
            // compressor-named totals, and it adds EstimatedCost and EstimatedSpecificPower. Rows
            // inserted later must set both non-null flags.
            CreateTable(
                "dbo.AuditOutputSystemPoint",
                c => new
                    {
                        Id = c.Guid(nullable: false, identity: true),
                        CreatedBy_ID = c.Guid(nullable: false),
                        Specification = c.Int(nullable: false),
                        IsValid = c.Boolean(nullable: false),
                        SystemFlow = c.Decimal(nullable: false, precision: 38, scale: 18),
                        SystemKW = c.Decimal(nullable: false, precision: 38, scale: 18),
                        SystemCost = c.Decimal(nullable: false, precision: 38, scale: 18),
                        EstimatedFlow = c.Decimal(nullable: false, precision: 38, scale: 18),
                        EstimatedKW = c.Decimal(nullable: false, precision: 38, scale: 18),
                        EstimatedCost = c.Decimal(nullable: false, precision: 38, scale: 18),
                        TargetSavings = c.Decimal(nullable: false, precision: 38, scale: 18),
                        PowerSavings = c.Decimal(nullable: false, precision: 38, scale: 18),
                        SpecificPower = c.Decimal(nullable: false, precision: 38, scale: 18),
                        EstimatedSpecificPower = c.Decimal(nullable: false, precision: 38, scale: 18),
                        ModifiedOn = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.Id);
            
            // Compared with AuditOutputCompressorRange, this table has IsValid instead of Range
            // and CreatedOn. It also lacks the temperature and flow-ratio columns, so it holds
            // only power, specific power and delivered flow per compressor.
            CreateTable(
                "dbo.AuditOutputCompressorPoint",
                c => new
                    {
                        Id = c.Guid(nullable: false, identity: true),
                        CreatedBy_ID = c.Guid(nullable: false),
                        UpdatedBy_ID = c.Guid(nullable: false),
                        Token = c.String(),
                        CompressorIndex = c.Int(nullable: false),
                        IsValid = c.Boolean(nullable: false),
                        CompressorKW = c.Decimal(nullable: false, precision: 38, scale: 18),
                        SpecificPower = c.Decimal(nullable: false, precision: 38, scale: 18),
                        DeliveredFlow = c.Decimal(nullable: false, precision: 38, scale: 18),
                        ModifiedOn = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.Id);
            
            // Removing Index discards its values. Re-running Up will not recover
            // those values either; it fills them with defaults again.
            DropColumn("dbo.Compressor", "Index");
            // These columns are dropped in the reverse order of the AddColumn calls in Up.
            DropColumn("dbo.SimulatorCagiCompressor", "Index");
            DropColumn("dbo.AuditCompressor", "Index");
            // Dropping these tables discards every histogram and range row written since Up ran.
            // Nothing moves those rows back into the recreated point tables.
            DropTable("dbo.HistogramBar");
            DropTable("dbo.AuditOutputSystemRange");
            DropTable("dbo.AuditOutputCompressorRange");
            // Narrowing back to 10 characters fails on SQL Server if any stored Abbreviation is
            // longer, such as an 11-character value written after Up. Those rows must be shortened
            // before Down can complete.
            AlterColumn("dbo.Location", "Abbreviation", c => c.String(maxLength: 10));
        }
    }
}
