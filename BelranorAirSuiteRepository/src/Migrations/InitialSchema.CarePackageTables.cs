/*
 * Builds and tears down part of the initial Entity Framework 6 database schema: care packages with
 * their parameters, units, histories and origins, machine alerts, host AI bindings and statuses,
 * log entries and organizations. The two private helpers are mirror images. The create helper
 * declares each table with its primary key, plus the foreign keys and indexes on MachineAlerts and
 * CarePackageUnits. The drop helper undoes this in dependency order: constraints first, then
 * indexes, then tables.
 */
using System;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;

namespace Belranor.AirSuite.Repository.Migrations
{
    public sealed partial class InitialSchema : DbMigration, IMigrationMetadata
    {
        /// <summary>
        /// Only MachineAlerts and CarePackageUnits get foreign keys here; every other table stands
        /// alone, with no declared constraints to other tables.
        /// </summary>
        private void CreateCarePackageTables()
        {
            // A Guid key marked identity gets a database-generated default, so inserts may omit
            // AlertId. This is the only table here whose CreatedDate explicitly asks for datetime2
            // with precision 7.
            CreateTable(
                "dbo.AlertHostAiBindings",
                c => new
                    {
                        AlertId = c.Guid(nullable: false, identity: true),
                        InternalSerialNumber = c.String(maxLength: 50),
                        HostAiCode = c.String(maxLength: 100),
                        CreatedDate = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.AlertId);
            
            // Holds HostAiCode, InternalSerialNumber and Status as free strings; no key or index
            // ties them to AlertHostAiBindings.
            CreateTable(
                "dbo.AlertHostAiStatus",
                c => new
                    {
                        StatusId = c.Guid(nullable: false, identity: true),
                        HostAiCode = c.String(maxLength: 100),
                        InternalSerialNumber = c.String(maxLength: 50),
                        Status = c.String(maxLength: 100),
                        CreatedDate = c.DateTime(nullable: false),
                    })
                .PrimaryKey(t => t.StatusId);
            
            // The two parameter-link columns together form one composite foreign key, whose column
            // order must match the (ParameterId, CarepackageId) primary key of
            // CarePackageParameters. Both columns are nullable, so an alert may have no parameter
            // link; SQL Server skips the check when either part is null. CarePackageParameterId is
            // a separate non-null column outside that constraint. Cascade delete on CarePackageId
            // means deleting a care package also deletes its alerts. Each foreign-key column gets
            // its own index.
            CreateTable(
                "dbo.MachineAlerts",
                c => new
                    {
                        AlertId = c.Guid(nullable: false, identity: true),
                        CarePackageId = c.Guid(nullable: false),
                        AlertName = c.String(maxLength: 50),
                        AlertDescription = c.String(maxLength: 1073741823),
                        MinThresholdValue = c.Decimal(nullable: false),
                        MaxThresholdValue = c.Decimal(nullable: false),
                        CarePackageParameterId = c.Guid(nullable: false),
                        isHostAiParameter = c.Boolean(nullable: false),
                        ClusterId = c.Int(nullable: false),
                        CreatedDate = c.DateTime(nullable: false),
                        CarePackageParameter_ParameterId = c.Guid(),
                        CarePackageParameter_CarepackageId = c.Guid(),
                        HostAiCarePackageParameter_HostAiParameterDetailsId = c.Guid(),
                    })
                .PrimaryKey(t => t.AlertId)
                .ForeignKey("dbo.CarePackages", t => t.CarePackageId, cascadeDelete: true)
                .ForeignKey("dbo.CarePackageParameters", t => new { t.CarePackageParameter_ParameterId, t.CarePackageParameter_CarepackageId })
                .Index(t => t.CarePackageId)
                .Index(t => t.CarePackageParameter_ParameterId)
                .Index(t => t.CarePackageParameter_CarepackageId)
                .Index(t => t.HostAiCarePackageParameter_HostAiParameterDetailsId);
            
            // Parent table for the cascading foreign keys on MachineAlerts and CarePackageUnits.
            CreateTable(
                "dbo.CarePackages",
                c => new
                    {
                        CarePackageId = c.Guid(nullable: false, identity: true),
                        InternalSerialNumber = c.String(maxLength: 50),
                        Version = c.String(maxLength: 50),
                        CreatedDate = c.DateTime(nullable: false),
                    })
                .PrimaryKey(t => t.CarePackageId);
            
            // The primary key is the pair (ParameterId, CarepackageId), so the same ParameterId
            // may appear under different care packages. For example, rows (P1, C1) and (P1, C2)
            // can coexist, but a second (P1, C1) is rejected.
            CreateTable(
                "dbo.CarePackageParameters",
                c => new
                    {
                        ParameterId = c.Guid(nullable: false, identity: true),
                        GlobalizationKey = c.String(maxLength: 100),
                        Order = c.Int(nullable: false),
                        ParameterEnum = c.String(maxLength: 100),
                        Tag = c.String(maxLength: 1073741823),
                        SectionClassification = c.Int(nullable: false),
                        Value = c.String(maxLength: 50),
                        AlertThreshold = c.String(maxLength: 200),
                        CarepackageId = c.Guid(nullable: false, identity: true),
                        ClusterId = c.Int(nullable: false),
                        CreatedDate = c.DateTime(nullable: false),
                    })
                .PrimaryKey(t => new { t.ParameterId, t.CarepackageId });
            
            // Each unit row belongs to exactly one care package through a non-null, cascading
            // foreign key. TimestampOrigin is a plain int with no constraint to
            // CarePackageOrigins.
            CreateTable(
                "dbo.CarePackageUnits",
                c => new
                    {
                        OwnerId = c.Guid(nullable: false, identity: true),
                        InternalSerialNumber = c.String(maxLength: 50),
                        CarePackageId = c.Guid(nullable: false),
                        TimestampOrigin = c.Int(nullable: false),
                        CreatedDate = c.DateTime(nullable: false),
                    })
                .PrimaryKey(t => t.OwnerId)
                .ForeignKey("dbo.CarePackages", t => t.CarePackageId, cascadeDelete: true)
                .Index(t => t.CarePackageId);
            
            // Integer identity key, so SQL Server numbers new rows itself; other tables refer to
            // these values only by convention through their TimestampOrigin columns.
            CreateTable(
                "dbo.CarePackageOrigins",
                c => new
                    {
                        TimestampId = c.Int(nullable: false, identity: true),
                        OriginType = c.String(maxLength: 100),
                        CreatedDate = c.DateTime(nullable: false),
                    })
                .PrimaryKey(t => t.TimestampId);
            
            // No foreign keys are declared, so history rows stay when the referenced care package
            // or owner is deleted. OwnerId is the only nullable Guid here; ChangedByUserId and
            // CarePackageId are required.
            CreateTable(
                "dbo.CarePackageHistories",
                c => new
                    {
                        HistoryId = c.Guid(nullable: false, identity: true),
                        ChangedByUserId = c.Guid(nullable: false),
                        CarePackageId = c.Guid(nullable: false),
                        OwnerId = c.Guid(),
                        PartNumber = c.String(maxLength: 100),
                        ModelNumber = c.String(maxLength: 100),
                        ReceiverConnectionString = c.String(maxLength: 100),
                        ReceiverAssetIdentifier = c.String(maxLength: 100),
                        SamplingInterval = c.Int(nullable: false),
                        DTS = c.Boolean(nullable: false),
                        TimestampOrigin = c.Int(nullable: false),	
                        InternalSerialNumber = c.String(maxLength: 50),
                        CreatedDate = c.DateTime(nullable: false),
                    })
                .PrimaryKey(t => t.HistoryId);
            
            // Message and Exception have no maxLength, so they are created as unbounded text;
            // Logged keeps seven fractional-second digits.
            CreateTable(
                "dbo.LogEntries",
                c => new
                    {
                        LogEntryId = c.Guid(nullable: false, identity: true),
                        Application = c.String(maxLength: 50),
                        Logged = c.DateTime(nullable: false, precision: 7),
                        Level = c.String(maxLength: 50),
                        Message = c.String(),
                        Logger = c.String(maxLength: 250),
                        Callsite = c.String(maxLength: 1000),
                        Exception = c.String(),
                    })
                .PrimaryKey(t => t.LogEntryId);
            
        // Name and ClientGuid reject nulls while Archived allows them, giving a three-state flag.
        // ParentId is required but has no self-referencing foreign key here.
        CreateTable(
                "dbo.Organizations",
                    c => new
                        {
                            OrganizationId = c.Guid(nullable: false, identity: true),
                            Name = c.String(nullable: false, maxLength: 100),
                            ClientGuid = c.String(nullable: false, maxLength: 50),
                            ParentId = c.Guid(nullable: false),
                            Role = c.Int(nullable: false),		
                            Archived = c.Boolean(),
                            Order = c.Int(nullable: false),
                            CreatedDate = c.DateTime(nullable: false),
                        })
                    .PrimaryKey(t => t.OrganizationId);
            
        }   
        /// <summary>
        /// Removes everything CreateCarePackageTables adds. The order matters: SQL Server will not
        /// drop a table that a foreign key still references, so constraints are removed before any
        /// table.
        /// </summary>
        private void DropCarePackageTables()
        {
            // MachineAlerts' foreign keys are dropped first, which frees CarePackageParameters and
            // CarePackages to be dropped later.
            DropForeignKey("dbo.MachineAlerts", "HostAiCarePackageParameter_HostAiParameterDetailsId", "dbo.HostAiCarePackageParameters");
            // Each column of the composite foreign key is named separately here.
            DropForeignKey("dbo.MachineAlerts", "CarePackageParameter_CarepackageId", "dbo.CarePackageParameters");
            DropForeignKey("dbo.MachineAlerts", "CarePackageParameter_ParameterId", "dbo.CarePackageParameters");
            // After this and the next call, nothing references CarePackages any more.
            DropForeignKey("dbo.CarePackageUnits", "CarePackageId", "dbo.CarePackages");
            DropForeignKey("dbo.MachineAlerts", "CarePackageId", "dbo.CarePackages");
            // Indexes are dropped after their foreign keys and before their tables.
            DropIndex("dbo.CarePackageUnits", new[] { "CarePackageId" });
            DropIndex("dbo.MachineAlerts", new[] { "HostAiCarePackageParameter_HostAiParameterDetailsId" });
            DropIndex("dbo.MachineAlerts", new[] { "CarePackageParameter_CarepackageId" });
            DropIndex("dbo.MachineAlerts", new[] { "CarePackageParameter_ParameterId" });
            DropIndex("dbo.MachineAlerts", new[] { "CarePackageId" });
            // Dropping starts with tables that have no foreign keys at all.
            DropTable("dbo.Organizations");
            DropTable("dbo.LogEntries");
            DropTable("dbo.CarePackageHistories");
            DropTable("dbo.CarePackageOrigins");
            DropTable("dbo.CarePackageUnits");
            DropTable("dbo.CarePackageParameters");
            // Dropping CarePackages before MachineAlerts is allowed only because both foreign keys
            // into it were removed above.
            DropTable("dbo.CarePackages");
            DropTable("dbo.MachineAlerts");
            DropTable("dbo.AlertHostAiStatus");
            // Last table dropped; it had no dependencies in either direction.
            DropTable("dbo.AlertHostAiBindings");
        }
    }
}
