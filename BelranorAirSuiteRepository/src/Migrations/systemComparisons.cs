/*
 * An Entity Framework 6 code-first migration that adds system-comparison storage to the schema and
 * rewires how compressor measurements and specs link to compressors. Up creates a chain of tables
 * hanging off dbo.Simulator: a comparison, its systems, and each system's compressors, shift set,
 * shifts, site and utility. It also creates flat result and audit tables and adds link columns to
 * existing compressor tables. Down reverses every step in the opposite order. In both directions,
 * foreign keys and indexes are removed before the columns or tables they depend on, and parent
 * tables exist before any constraint that points at them.
 */
using System;
using System.Data.Entity.Migrations;
using System.Linq;
using System.Data.Entity.Migrations.Model;
using System.Data.Entity.Migrations.Builders;
using System.Data.Entity.Infrastructure.Annotations;

namespace Belranor.AirSuite.Repository.Migrations
{
    public partial class systemComparisons : DbMigration
    {
        /// <summary>
        /// Runs as one migration step. Its first four calls free the
        /// CompressorCentrifugeMeasurement link column, which is dropped at the end, and detach
        /// SimulatorCompressorMeasurement.CompressorId from its compressor table. The CompressorId
        /// column itself stays, so Down only has to restore its index and key.
        /// </summary>
        public override void Up()
        {
            // SQL Server refuses to drop a column still referenced by a constraint, so this key
            // must go before the DropColumn of SimulatorCagiCompressor_Id near the end of Up.
            DropForeignKey("dbo.CompressorCentrifugeMeasurement", "SimulatorCagiCompressor_Id", "dbo.SimulatorCagiCompressor");
            // Removes the cascade-delete link from CompressorId. From here on, deleting a
            // SimulatorCagiCompressor no longer removes these measurement rows through this
            // column. Down re-adds the link with cascadeDelete: true.
            DropForeignKey("dbo.SimulatorCompressorMeasurement", "CompressorId", "dbo.SimulatorCagiCompressor");
            // The index on the column dropped later must also be removed first, or that DropColumn
            // fails.
            DropIndex("dbo.CompressorCentrifugeMeasurement", new[] { "SimulatorCagiCompressor_Id" });
            // CompressorId keeps its data but loses its index, so lookups by it are no longer
            // index-backed until Down recreates it.
            DropIndex("dbo.SimulatorCompressorMeasurement", new[] { "CompressorId" });
            // Id is both the primary key and the foreign key to dbo.Simulator, which gives each
            // simulator at most one comparison row. It is not an identity column, so the caller
            // supplies the simulator's Id. Cascade delete removes the comparison when its
            // simulator is deleted. Decimal(38,18) leaves 20 digits before the point (38 − 18),
            // and datetime2(7) stores times to 100 ns.
            CreateTable(
                "dbo.SimulatorSystemComparison",
                c => new
                    {
                        Id = c.Guid(nullable: false),
                        WarmupPeriodHours = c.Decimal(nullable: false, precision: 38, scale: 18),
                        LastModified = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Simulator", t => t.Id, cascadeDelete: true)
                .Index(t => t.Id);
            
            // Id is identity, so the database generates the Guid on insert.
            // SimulatorSystemComparison_Id is required, so every system belongs to exactly one
            // comparison, and a comparison may own many systems. Cascade delete continues the
            // chain: deleting a simulator removes its comparison, then its systems.
            CreateTable(
                "dbo.SimulatorSystem",
                c => new
                    {
                        Id = c.Guid(nullable: false, identity: true),
                        NumCompressors = c.Int(nullable: false),
                        Description = c.String(),
                        ModelName = c.String(),
                        StdFreadP = c.Decimal(nullable: false, precision: 38, scale: 18),
                        FixedSpeedCommandValue = c.String(),
                        FixedPressureCommandValue = c.String(),
                        PressureRangering = c.Boolean(nullable: false),
                        VariableOrFixedDisplacement = c.Boolean(nullable: false),
                        WarmRunState = c.Boolean(nullable: false),
                        IlWebId = c.Guid(),
                        LastChanged = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        SimulatorSystemComparison_Id = c.Guid(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.SimulatorSystemComparison", t => t.SimulatorSystemComparison_Id, cascadeDelete: true)
                .Index(t => t.SimulatorSystemComparison_Id);
            
            // The primary key is the pair (Id, SimulatorSystemId), so every foreign key into this
            // table needs both columns, as the AddForeignKey calls further down show. Cascade from
            // SimulatorSystem means deleting a system removes its compressors.
            CreateTable(
                "dbo.SystemCompressor",
                c => new
                    {
                        Id = c.Guid(nullable: false, identity: true),
                        SimulatorSystemId = c.Guid(nullable: false),
                        Index = c.Int(nullable: false),
                        IlWebUniqueId = c.Guid(nullable: false),
                        Name = c.String(maxLength: 100),
                        CompressorModelId = c.String(nullable: false, maxLength: 150),
                        CompressorManualVersionId = c.String(nullable: false, maxLength: 150),
                        AirEndModelId = c.String(nullable: false, maxLength: 150),
                        IsVariableSpeed = c.Boolean(nullable: false),
                        ControlMode = c.Int(nullable: false),
                        ControllerModelId = c.String(nullable: false, maxLength: 150),
                        ConfigTxt = c.String(),
                        MinPressurePsi = c.Decimal(nullable: false, precision: 38, scale: 18),
                        CagiCompressorId = c.Guid(nullable: false),
                        SpeedRampLeft = c.Boolean(nullable: false),
                        PressureRampLeft = c.Boolean(nullable: false),
                        InleRampLeft = c.Boolean(nullable: false),
                        IsBaseLoad = c.Boolean(nullable: false),
                        IsTrim = c.Boolean(nullable: false),
                        NominalMaxPressurePsi = c.Decimal(nullable: false, precision: 38, scale: 18),
                        AbsoluteMaxPressurePsi = c.Decimal(nullable: false, precision: 38, scale: 18),
                        PressureLoadPsi = c.Decimal(nullable: false, precision: 38, scale: 18),
                        PressureUnloadPsi = c.Decimal(nullable: false, precision: 38, scale: 18),
                        MinSpeedRpm = c.Decimal(nullable: false, precision: 38, scale: 18),
                        NominalMaxSpeedRpm = c.Decimal(nullable: false, precision: 38, scale: 18),
                        IsOnline = c.Boolean(nullable: false),
                        IsStandby = c.Boolean(nullable: false),
                        LastModified = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => new { t.Id, t.SimulatorSystemId })
                .ForeignKey("dbo.SimulatorSystem", t => t.SimulatorSystemId, cascadeDelete: true)
                .Index(t => t.SimulatorSystemId);
            
            // Shares its key with SimulatorSystem, giving at most one shift set per system. The
            // caller must insert it with the system's Id, after the system row exists.
            CreateTable(
                "dbo.SystemShiftSet",
                c => new
                    {
                        Id = c.Guid(nullable: false),
                        AutoOffline = c.Boolean(nullable: false),
                        NumShifts = c.Int(nullable: false),
                        LastModified = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.SimulatorSystem", t => t.Id, cascadeDelete: true)
                .Index(t => t.Id);
            
            // Each shift must reference an existing shift set. Deleting the set, or anything above
            // it in the cascade chain, deletes its shifts.
            CreateTable(
                "dbo.SystemShift",
                c => new
                    {
                        Id = c.Guid(nullable: false, identity: true),
                        ShiftNum = c.Int(nullable: false),
                        Label = c.String(),
                        StartTime = c.Decimal(nullable: false, precision: 38, scale: 18),
                        Duration = c.Decimal(nullable: false, precision: 38, scale: 18),
                        CutSpeed = c.Decimal(nullable: false, precision: 38, scale: 18),
                        MaxSpeed = c.Decimal(nullable: false, precision: 38, scale: 18),
                        LastModified = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        SystemShiftSet_Id = c.Guid(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.SystemShiftSet", t => t.SystemShiftSet_Id, cascadeDelete: true)
                .Index(t => t.SystemShiftSet_Id);
            
            // A one-to-zero-or-one child of SimulatorSystem, keyed and cascaded the same way as
            // SystemShiftSet.
            CreateTable(
                "dbo.SystemSite",
                c => new
                    {
                        Id = c.Guid(nullable: false),
                        Name = c.String(),
                        Temp = c.Decimal(nullable: false, precision: 38, scale: 18),
                        Altitude = c.Decimal(nullable: false, precision: 38, scale: 18),
                        Humidity = c.Decimal(nullable: false, precision: 38, scale: 18),
                        LastModified = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.SimulatorSystem", t => t.Id, cascadeDelete: true)
                .Index(t => t.Id);
            
            // Another shared-key child of SimulatorSystem with cascade delete, so a system has at
            // most one utility row.
            CreateTable(
                "dbo.SystemUtility",
                c => new
                    {
                        Id = c.Guid(nullable: false),
                        CurrentPrice = c.String(),
                        PriceContractType = c.Decimal(nullable: false, precision: 38, scale: 18),
                        PriceContract = c.Decimal(nullable: false, precision: 38, scale: 18),
                        LastModified = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.SimulatorSystem", t => t.Id, cascadeDelete: true)
                .Index(t => t.Id);
            
            // Has only a primary key, with no foreign key to SystemShift. Audit rows therefore
            // survive when the shift they record is deleted. SystemShiftId is also not indexed.
            CreateTable(
                "dbo.AuditSystemShift",
                c => new
                    {
                        Id = c.Guid(nullable: false, identity: true),
                        SystemShiftId = c.Guid(nullable: false),
                        ShiftNum = c.Int(nullable: false),
                        Label = c.String(),
                        StartTime = c.Decimal(nullable: false, precision: 38, scale: 18),
                        Duration = c.Decimal(nullable: false, precision: 38, scale: 18),
                        CutSpeed = c.Decimal(nullable: false, precision: 38, scale: 18),
                        Operation = c.String(),
                        AuditDate = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.Id);
            
            // None of the id columns here (SimulatorSystemId, SystemComparisonOutputShiftId) is a
            // foreign key or indexed. The database does not check them, and deleting a system
            // leaves these rows in place.
            CreateTable(
                "dbo.SystemComparisonOutputShiftCompressor",
                c => new
                    {
                        Id = c.Guid(nullable: false, identity: true),
                        SimulatorSystemId = c.Guid(nullable: false),
                        SystemComparisonOutputShiftId = c.Guid(nullable: false),
                        ShiftNum = c.Int(nullable: false),
                        Label = c.String(),
                        CompressorIndex = c.Int(nullable: false),
                        StartTime = c.Decimal(nullable: false, precision: 38, scale: 18),
                        Duration = c.Decimal(nullable: false, precision: 38, scale: 18),
                        CutSpeed = c.Decimal(nullable: false, precision: 38, scale: 18),
                        MaxSpeed = c.Decimal(nullable: false, precision: 38, scale: 18),
                        LastModified = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.Id);
            
            // Like the other output tables, it holds ids of systems and shifts without constraints
            // or indexes. Its rows are not removed by the cascade chain above.
            CreateTable(
                "dbo.SystemComparisonOutputShift",
                c => new
                    {
                        Id = c.Guid(nullable: false, identity: true),
                        SimulatorSystemId = c.Guid(nullable: false),
                        SystemShiftId = c.Guid(nullable: false),
                        ShiftNum = c.Int(nullable: false),
                        SpecificPower = c.Decimal(nullable: false, precision: 38, scale: 18),
                        ASpeed = c.Decimal(nullable: false, precision: 38, scale: 18),
                        BSpeed = c.Decimal(nullable: false, precision: 38, scale: 18),
                        PowerValueImprovementPercent = c.Decimal(nullable: false, precision: 38, scale: 18),
                        LastModified = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.Id);
            
            // A per-system result row linked to a system and a shift set by plain Guid columns
            // only. The database enforces no relation here, and nothing here cascades to or from
            // it.
            CreateTable(
                "dbo.SystemComparisonOutputSystem",
                c => new
                    {
                        Id = c.Guid(nullable: false, identity: true),
                        SimulatorSystemId = c.Guid(nullable: false),
                        SystemShiftSetId = c.Guid(nullable: false),
                        Description = c.String(),
                        IsInvalid = c.Boolean(nullable: false),
                        SpecificPower = c.Decimal(nullable: false, precision: 38, scale: 18),
                        NumBlowOff = c.Decimal(nullable: false, precision: 38, scale: 18),
                        PercentBlowOff = c.Decimal(nullable: false, precision: 38, scale: 18),
                        BlowOffPowerConsumptionPerYear = c.Decimal(nullable: false, precision: 38, scale: 18),
                        BlowOffOperatingCostPerYear = c.Decimal(nullable: false, precision: 38, scale: 18),
                        TotalPower = c.Decimal(nullable: false, precision: 38, scale: 18),
                        TotalCapacity = c.Decimal(nullable: false, precision: 38, scale: 18),
                        AnnualEnergy = c.Decimal(nullable: false, precision: 38, scale: 18),
                        AnnualCost = c.Decimal(nullable: false, precision: 38, scale: 18),
                        MinPressure = c.Decimal(nullable: false, precision: 38, scale: 18),
                        MaxPressure = c.Decimal(nullable: false, precision: 38, scale: 18),
                        AveragePressure = c.Decimal(nullable: false, precision: 38, scale: 18),
                        IsUnlikelyEvaluates = c.String(),
                        FlowMin = c.Decimal(nullable: false, precision: 38, scale: 18),
                        FlowMax = c.Decimal(nullable: false, precision: 38, scale: 18),
                        PowerMin = c.Decimal(nullable: false, precision: 38, scale: 18),
                        PowerMax = c.Decimal(nullable: false, precision: 38, scale: 18),
                        SavingsEnergy = c.Decimal(nullable: false, precision: 38, scale: 18),
                        SavingsCost = c.Decimal(nullable: false, precision: 38, scale: 18),
                        LimitingFactor = c.String(),
                        PowerValueImprovementPercent = c.Decimal(nullable: false, precision: 38, scale: 18),
                        LastModified = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.Id);
            
            // SystemComparisonOutputSystemId is an unconstrained Guid. Removing an output-system
            // row does not remove its performance points.
            CreateTable(
                "dbo.SystemRangePerformancePoint",
                c => new
                    {
                        Id = c.Guid(nullable: false, identity: true),
                        SimulatorSystemId = c.Guid(nullable: false),
                        SystemComparisonOutputSystemId = c.Guid(nullable: false),
                        PerformancePointMode = c.String(),
                        Rpm = c.Int(nullable: false),
                        TotalPowerW = c.Decimal(nullable: false, precision: 38, scale: 18),
                        FlowDelta100cfm = c.Decimal(nullable: false, precision: 38, scale: 18),
                        LastModified = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.Id);
            
            // Another unconstrained, unindexed result table keyed only by its own generated Id.
            CreateTable(
                "dbo.SystemShiftSummary",
                c => new
                    {
                        Id = c.Guid(nullable: false, identity: true),
                        SimulatorSystemId = c.Guid(nullable: false),
                        SystemShiftId = c.Guid(nullable: false),
                        ShiftNum = c.Int(nullable: false),
                        CompressorsOnline = c.Int(nullable: false),
                        Speed = c.String(),
                        TotalCompressorPower = c.Decimal(nullable: false, precision: 38, scale: 18),
                        ShiftCapacity = c.Decimal(nullable: false, precision: 38, scale: 18),
                        PowerValue = c.Decimal(nullable: false, precision: 38, scale: 18),
                        PowerValueImprovementPercent = c.Decimal(nullable: false, precision: 38, scale: 18),
                        LastModified = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.Id);
            
            // This nullable column and the next one form the two-column reference to
            // SystemCompressor's composite key. They are nullable, so existing spec rows stay
            // valid with no compressor assigned.
            AddColumn("dbo.CompressorSpecs", "SystemCompressor_Id", c => c.Guid());
            AddColumn("dbo.CompressorSpecs", "SystemCompressor_SimulatorSystemId", c => c.Guid());
            // Added as non-nullable, so rows that already exist in these tables have no earlier
            // value for Index to carry over.
            AddColumn("dbo.CompressorMeasurement", "Index", c => c.Int(nullable: false));
            AddColumn("dbo.AuditCompressorMeasurement", "Index", c => c.Int(nullable: false));
            AddColumn("dbo.SimulatorCompressorMeasurement", "Index", c => c.Int(nullable: false));
            // The replacement link from measurements to SimulatorCagiCompressor. Unlike
            // CompressorId, it is nullable.
            AddColumn("dbo.SimulatorCompressorMeasurement", "SimulatorCagiCompressor_Id", c => c.Guid());
            // With the next column, this forms a nullable two-column reference to
            // SystemCompressor. SQL Server only checks such a key when both columns are non-null.
            AddColumn("dbo.SimulatorCompressorMeasurement", "SystemCompressor_Id", c => c.Guid());
            AddColumn("dbo.SimulatorCompressorMeasurement", "SystemCompressor_SimulatorSystemId", c => c.Guid());
            // Indexes the two link columns together, in the same order as SystemCompressor's key
            // (Id, SimulatorSystemId).
            CreateIndex("dbo.CompressorSpecs", new[] { "SystemCompressor_Id", "SystemCompressor_SimulatorSystemId" });
            CreateIndex("dbo.SimulatorCompressorMeasurement", "SimulatorCagiCompressor_Id");
            CreateIndex("dbo.SimulatorCompressorMeasurement", new[] { "SystemCompressor_Id", "SystemCompressor_SimulatorSystemId" });
            // Both sides list the columns in the same order, so SystemCompressor_Id pairs with Id
            // and SystemCompressor_SimulatorSystemId pairs with SimulatorSystemId. No
            // cascadeDelete is given here, unlike the CreateTable keys above.
            AddForeignKey("dbo.CompressorSpecs", new[] { "SystemCompressor_Id", "SystemCompressor_SimulatorSystemId" }, "dbo.SystemCompressor", new[] { "Id", "SimulatorSystemId" });
            AddForeignKey("dbo.SimulatorCompressorMeasurement", new[] { "SystemCompressor_Id", "SystemCompressor_SimulatorSystemId" }, "dbo.SystemCompressor", new[] { "Id", "SimulatorSystemId" });
            // Created without cascadeDelete, in contrast to the CompressorId key removed at the
            // start of Up.
            AddForeignKey("dbo.SimulatorCompressorMeasurement", "SimulatorCagiCompressor_Id", "dbo.SimulatorCagiCompressor", "Id");
            // Succeeds only because its key and index were dropped at the start of Up. Any values
            // in this column are lost, and Down re-adds it empty.
            DropColumn("dbo.CompressorCentrifugeMeasurement", "SimulatorCagiCompressor_Id");
            // The column and its data are discarded. Down recreates it as a non-nullable boolean,
            // but the earlier values do not come back.
            DropColumn("dbo.SimulatorCagiCompressor", "UseCurvesForCalculations");
        }
        
        /// <summary>
        /// Undoes Up. It first re-adds the two dropped columns, then removes every key, index and
        /// column that Up added, drops the new tables, and finally restores CompressorId's index
        /// and key.
        /// </summary>
        public override void Down()
        {
            // Re-added without its former values, because Up dropped them.
            AddColumn("dbo.SimulatorCagiCompressor", "UseCurvesForCalculations", c => c.Boolean(nullable: false));
            // Comes back as a nullable Guid with no data, so every existing row holds null until
            // something fills it.
            AddColumn("dbo.CompressorCentrifugeMeasurement", "SimulatorCagiCompressor_Id", c => c.Guid());
            // Keys go before indexes and columns, for the same reason as at the start of Up.
            DropForeignKey("dbo.SimulatorCompressorMeasurement", "SimulatorCagiCompressor_Id", "dbo.SimulatorCagiCompressor");
            // Dropping every key that touches the new tables here means the DropTable calls below
            // do not depend on each other's order.
            DropForeignKey("dbo.SimulatorSystemComparison", "Id", "dbo.Simulator");
            DropForeignKey("dbo.SimulatorSystem", "SimulatorSystemComparison_Id", "dbo.SimulatorSystemComparison");
            DropForeignKey("dbo.SystemUtility", "Id", "dbo.SimulatorSystem");
            DropForeignKey("dbo.SystemSite", "Id", "dbo.SimulatorSystem");
            DropForeignKey("dbo.SystemShiftSet", "Id", "dbo.SimulatorSystem");
            DropForeignKey("dbo.SystemShift", "SystemShiftSet_Id", "dbo.SystemShiftSet");
            DropForeignKey("dbo.SystemCompressor", "SimulatorSystemId", "dbo.SimulatorSystem");
            // The composite keys must be removed before their two-column indexes and the columns
            // themselves.
            DropForeignKey("dbo.SimulatorCompressorMeasurement", new[] { "SystemCompressor_Id", "SystemCompressor_SimulatorSystemId" }, "dbo.SystemCompressor");
            DropForeignKey("dbo.CompressorSpecs", new[] { "SystemCompressor_Id", "SystemCompressor_SimulatorSystemId" }, "dbo.SystemCompressor");
            // Each index dropped here was created by a CreateTable or CreateIndex in Up. The
            // composite ones list both columns.
            DropIndex("dbo.SystemUtility", new[] { "Id" });
            DropIndex("dbo.SystemSite", new[] { "Id" });
            DropIndex("dbo.SystemShift", new[] { "SystemShiftSet_Id" });
            DropIndex("dbo.SystemShiftSet", new[] { "Id" });
            DropIndex("dbo.SystemCompressor", new[] { "SimulatorSystemId" });
            DropIndex("dbo.SimulatorSystem", new[] { "SimulatorSystemComparison_Id" });
            DropIndex("dbo.SimulatorSystemComparison", new[] { "Id" });
            DropIndex("dbo.SimulatorCompressorMeasurement", new[] { "SystemCompressor_Id", "SystemCompressor_SimulatorSystemId" });
            DropIndex("dbo.SimulatorCompressorMeasurement", new[] { "SimulatorCagiCompressor_Id" });
            DropIndex("dbo.CompressorSpecs", new[] { "SystemCompressor_Id", "SystemCompressor_SimulatorSystemId" });
            // Removes the link columns added in Up. Any measurement-to-compressor links stored in
            // them are lost.
            DropColumn("dbo.SimulatorCompressorMeasurement", "SystemCompressor_SimulatorSystemId");
            DropColumn("dbo.SimulatorCompressorMeasurement", "SystemCompressor_Id");
            DropColumn("dbo.SimulatorCompressorMeasurement", "SimulatorCagiCompressor_Id");
            // Drops the Index values written since Up ran, in all three measurement tables.
            DropColumn("dbo.SimulatorCompressorMeasurement", "Index");
            DropColumn("dbo.AuditCompressorMeasurement", "Index");
            DropColumn("dbo.CompressorMeasurement", "Index");
            DropColumn("dbo.CompressorSpecs", "SystemCompressor_SimulatorSystemId");
            DropColumn("dbo.CompressorSpecs", "SystemCompressor_Id");
            // Result and audit tables go first. They carry no keys, so they could be dropped at
            // any point.
            DropTable("dbo.SystemShiftSummary");
            DropTable("dbo.SystemRangePerformancePoint");
            DropTable("dbo.SystemComparisonOutputSystem");
            DropTable("dbo.SystemComparisonOutputShift");
            DropTable("dbo.SystemComparisonOutputShiftCompressor");
            DropTable("dbo.AuditSystemShift");
            // Children go before parents: utility, site, shifts and shift set, then compressors,
            // then systems, then comparisons.
            DropTable("dbo.SystemUtility");
            DropTable("dbo.SystemSite");
            DropTable("dbo.SystemShift");
            DropTable("dbo.SystemShiftSet");
            DropTable("dbo.SystemCompressor");
            DropTable("dbo.SimulatorSystem");
            DropTable("dbo.SimulatorSystemComparison");
            // Restores the index on CompressorId, which kept its data throughout, so the index
            // rebuilds from existing values.
            CreateIndex("dbo.SimulatorCompressorMeasurement", "CompressorId");
            CreateIndex("dbo.CompressorCentrifugeMeasurement", "SimulatorCagiCompressor_Id");
            // Restores the original cascade-delete key on CompressorId. It succeeds only if every
            // CompressorId still matches a SimulatorCagiCompressor row.
            AddForeignKey("dbo.SimulatorCompressorMeasurement", "CompressorId", "dbo.SimulatorCagiCompressor", "Id", cascadeDelete: true);
            // The column was re-added empty at the start of Down, so every row is null and the new
            // key has nothing to reject.
            AddForeignKey("dbo.CompressorCentrifugeMeasurement", "SimulatorCagiCompressor_Id", "dbo.SimulatorCagiCompressor", "Id");
        }
    }
}
