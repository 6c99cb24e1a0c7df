/*
 * Defines, as one part of the partial InitialSchema class, the Entity Framework 6 code-first
 * operations that create and drop ten SQL Server tables for air dryer readings, administrators,
 * end users, settings, license quotas, dealers, unit models, access entries and user
 * configuration. CreateAirDryerTables queues one CreateTable operation per table, each with only a
 * primary key and no foreign keys or indexes. DropAirDryerTables queues the matching DropTable
 * operations in reverse order. Both methods are private, so they take effect only when another
 * member of InitialSchema calls them.
 */
namespace Belranor.AirSuite.Repository.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    
    public sealed partial class InitialSchema : DbMigration, IMigrationMetadata
    {
        /// <summary>
        /// Each CreateTable call adds an operation to the migration rather than running SQL at
        /// once. No table declares a relation to another, so Guid columns such as UserID, DealerID,
        /// LocalDealerID and UnitModelID are plain values the database does not check against any
        /// key, and the order of creation carries no dependency.
        /// </summary>
        private void CreateAirDryerTables()
        {
            // Every decimal here uses precision 38 and scale 18, leaving 38 minus 18, that is 20,
            // digits before the point and 18 after. TotalLoadingHours is the one hour count stored
            // as an int. All numeric and date columns are non-null, so inserts must supply them.
            // The string columns are declared without options, which makes them nullable and
            // unbounded.
            CreateTable(
                "dbo.AirDryer",
                c => new
                    {
                        Id = c.Guid(nullable: false, identity: true),
                        UserID = c.Guid(nullable: false),
                        TotalRunningHours = c.Decimal(nullable: false, precision: 38, scale: 18),
                        TotalLoadingHours = c.Int(nullable: false),
                        TotalDeloadingHours = c.Decimal(nullable: false, precision: 38, scale: 18),
                        LoadRunningWith15Pcnt = c.Decimal(nullable: false, precision: 38, scale: 18),
                        LoadRunningWith25Pcnt = c.Decimal(nullable: false, precision: 38, scale: 18),
                        LoadRunningWith50Pcnt = c.Decimal(nullable: false, precision: 38, scale: 18),
                        LoadRunningWith75Pcnt = c.Decimal(nullable: false, precision: 38, scale: 18),
                        LoadRunningWith100Pcnt = c.Decimal(nullable: false, precision: 38, scale: 18),
                        SEC15PcntLoad = c.Decimal(nullable: false, precision: 38, scale: 18),
                        SEC25PcntLoad = c.Decimal(nullable: false, precision: 38, scale: 18),
                        SEC50PcntLoad = c.Decimal(nullable: false, precision: 38, scale: 18),
                        SEC75PcntLoad = c.Decimal(nullable: false, precision: 38, scale: 18),
                        SEC100PcntLoad = c.Decimal(nullable: false, precision: 38, scale: 18),
                        InletPressure = c.Decimal(nullable: false, precision: 38, scale: 18),
                        OutletPressureADR1 = c.Decimal(nullable: false, precision: 38, scale: 18),
                        OutletPressureADR2 = c.Decimal(nullable: false, precision: 38, scale: 18),
                        DewPoint = c.Decimal(nullable: false, precision: 38, scale: 18),
                        RoomTemperature = c.Decimal(nullable: false, precision: 38, scale: 18),
                        OilCoolerOutletTemperature = c.Decimal(nullable: false, precision: 38, scale: 18),
                        DischargeAfterCoolerTemperature = c.Decimal(nullable: false, precision: 38, scale: 18),
                        RotorOutletTemperature = c.Decimal(nullable: false, precision: 38, scale: 18),
                        AirDryerRunningHours = c.Decimal(nullable: false, precision: 38, scale: 18),
                        UpdatedDateTime = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        CreatedDateTime = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        CreatedBy = c.Int(nullable: false),
                        EfficiencyOfDryer = c.Decimal(nullable: false, precision: 38, scale: 18),
                        CalculatedTotalNumberOfDryerStarts = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        UnitType = c.String(),
                        SerialNumber = c.String(),
                        ModelName = c.String(),
                        Location = c.String(),
                        Status = c.String(),
                        Remarks = c.String(),
                        LastServiceVisitTime = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.Id);
            
            // AdminName is the only required, length-limited text column in this table: a null or
            // a name longer than 100 characters is rejected by the database. The datetime2 columns
            // with precision 7 store time to 100 nanoseconds.
            CreateTable(
                "dbo.AirDryerAdmins",
                c => new
                    {
                        Id = c.Guid(nullable: false, identity: true),
                        AdminName = c.String(nullable: false, maxLength: 100),
                        UserStatus = c.Boolean(nullable: false),
                        IsSuperAdmin = c.Boolean(nullable: false),
                        CreationDateTime = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.Id);
            
            // UserName, unlike AdminName, has no length limit and may be null. The three flags are
            // non-null bits, so each row must set all of them.
            CreateTable(
                "dbo.AirDryerEndUsers",
                c => new
                    {
                        Id = c.Guid(nullable: false, identity: true),
                        UserName = c.String(),
                        UserStatus = c.Boolean(nullable: false),
                        IsActive = c.Boolean(nullable: false),
                        IsAdmin = c.Boolean(nullable: false),
                        CreationDateTime = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.Id);
            
            // The int key is not an identity, so the caller chooses each Key value, and a
            // duplicate Key fails on the primary key constraint. Value may be null and is limited
            // to 100 characters.
            CreateTable(
                "dbo.AirDryerSetting",
                c => new
                    {
                        Key = c.Int(nullable: false),
                        Value = c.String(maxLength: 100),
                    })
                .PrimaryKey(t => t.Key);
            
            // Id is supplied by the caller, since it is not marked as an identity.
            CreateTable(
                "dbo.IAPLicenseControlConfiguration",
                c => new
                    {
                        Id = c.Int(nullable: false),
                        SerialCharacter = c.Int(nullable: false),
                        Quantity = c.Decimal(nullable: false, precision: 38, scale: 18),
                    })
                .PrimaryKey(t => t.Id);
            
            // Like IAPLicenseControlConfiguration, this table keys on a caller-supplied int and
            // holds a non-null decimal Quantity with the same 38 and 18 precision and scale.
            CreateTable(
                "dbo.IAPLicenseQuota",
                c => new
                    {
                        Id = c.Int(nullable: false),
                        LicenseType = c.Int(nullable: false),
                        Quantity = c.Decimal(nullable: false, precision: 38, scale: 18),
                    })
                .PrimaryKey(t => t.Id);
            
            // Address is unbounded and nullable, while CreatedDateTime is required.
            CreateTable(
                "dbo.LocalDealer",
                c => new
                    {
                        Id = c.Guid(nullable: false, identity: true),
                        Address = c.String(),
                        CreatedDateTime = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.Id);
            
            // DealerID must be present but is not tied to LocalDealer.Id by any constraint, so a
            // row can name a dealer that does not exist.
            CreateTable(
                "dbo.UnitModel",
                c => new
                    {
                        Id = c.Guid(nullable: false, identity: true),
                        DealerID = c.Guid(nullable: false),
                        Size = c.Int(nullable: false),
                        Description = c.String(),
                        ManufacturingDateTime = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        CreatedTime = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.Id);
            
            // Key here is an identity, so the database assigns it on insert, unlike the
            // hand-chosen Key in AirDryerSetting.
            CreateTable(
                "dbo.UserAccess",
                c => new
                    {
                        Key = c.Int(nullable: false, identity: true),
                        Value = c.String(),
                    })
                .PrimaryKey(t => t.Key);
            
            // LocalDealerID and UnitModelID are required Guids that no constraint ties to
            // LocalDealer or UnitModel. UnitSerialNumber is an int, while AirDryer keeps
            // SerialNumber as a string.
            CreateTable(
                "dbo.UserConfiguration",
                c => new
                    {
                        Id = c.Guid(nullable: false, identity: true),
                        LocalDealerID = c.Guid(nullable: false),
                        UnitModelID = c.Guid(nullable: false),
                        UnitSerialNumber = c.Int(nullable: false),
                        Address = c.String(),
                        ContractDateTime = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        UpdateDateTime = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.Id);
            
        }
        
        /// <summary>
        /// Drops the tables in the reverse of their creation order, so reverting leaves no table
        /// behind. Dropping a table also deletes every row it holds.
        /// </summary>
        private void DropAirDryerTables()
        {
            DropTable("dbo.UserConfiguration");
            DropTable("dbo.UserAccess");
            DropTable("dbo.UnitModel");
            DropTable("dbo.LocalDealer");
            DropTable("dbo.IAPLicenseQuota");
            DropTable("dbo.IAPLicenseControlConfiguration");
            DropTable("dbo.AirDryerSetting");
            DropTable("dbo.AirDryerEndUsers");
            DropTable("dbo.AirDryerAdmins");
            DropTable("dbo.AirDryer");
        }
    }
}
