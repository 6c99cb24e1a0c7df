/*
 * Builds the starting AirSuite schema as one Entity Framework migration step. Each CreateTable
 * call names a dbo table, lists its columns with their SQL Server types, and then declares its
 * primary key, foreign keys and indexes. The tables form trees rooted at Account, Project, Region,
 * ShiftSet and a set of lookup tables, and cascade deletes run down most of those trees. Deleting
 * a Project therefore removes its audit, calculators, simulators and their outputs in one
 * statement, unless a non-cascading key further down still holds a row. The IgnoredFiles migration
 * later reshapes tables defined here, so the names used here must stay as they are for that step
 * to run.
 */
namespace Belranor.AirSuite.Repository.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class InitialSchema : DbMigration
    {
        /// <summary>
        /// Creates the AirSuite tables that the later steps alter, rename and drop, with the columns
        /// they have before those steps run. A foreign key to a table created further down works,
        /// because Entity Framework adds the foreign keys of a step's new tables after its tables.
        /// </summary>
        private void CreateAirSuiteTables()
        {
            // Account is the root that most user data hangs from. Compressor, Customer, Site,
            // UserSettings and AccountRole rows cascade-delete with it, but Project refers to it
            // without cascade, so an account that still owns projects cannot be deleted.
            // UserProfileId is optional and does not cascade, so an account may have no profile,
            // and a profile in use cannot be deleted. Guid keys marked identity, like this Id, get
            // a database default that fills them when an insert leaves them out. FirstName becomes
            // nvarchar(50), so a 51-character name fails the insert.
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
                        UserProfileId = c.Guid(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.UserProfile", t => t.UserProfileId)
                .Index(t => t.UserProfileId);
            
            // Library compressor owned by an account and deleted with it. Here and in every table
            // below, decimals use precision 38 and scale 18, which leaves 20 digits before the
            // point. A NominalHp of 125.5 is stored as 125.500000000000000000, and a value of
            // 10^20 or more overflows. Date columns use datetime2 with 7 fractional digits, which
            // keeps a .NET DateTime's 100-nanosecond ticks instead of rounding them.
            CreateTable(
                "dbo.Compressor",
                c => new
                    {
                        Id = c.Guid(nullable: false, identity: true),
                        AccountId = c.Guid(nullable: false),
                        Manufacturer = c.String(nullable: false, maxLength: 150),
                        ModelNumber = c.String(nullable: false, maxLength: 150),
                        Type = c.String(nullable: false, maxLength: 150),
                        ControlType = c.String(maxLength: 150),
                        CoolingType = c.String(),
                        HasCagiCurve = c.Boolean(nullable: false),
                        HasCustomCurve = c.Boolean(nullable: false),
                        UseCagiCurve = c.Boolean(nullable: false),
                        UseGenericCurve = c.Boolean(nullable: false),
                        UseCustomCurve = c.Boolean(nullable: false),
                        NominalHp = c.Decimal(nullable: false, precision: 38, scale: 18),
                        BelranorAdded = c.Boolean(nullable: false),
                        HasCagiDataSheet = c.Boolean(nullable: false),
                        PowerMeasurementIncludesHp = c.Boolean(nullable: false),
                        Stages = c.Int(nullable: false),
                        Name = c.String(nullable: false, maxLength: 100),
                        DateModified = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        DateCreated = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Account", t => t.AccountId, cascadeDelete: true)
                .Index(t => t.AccountId);
            
            // Every row must belong to a library Compressor through the required, cascading
            // CompressorId. A row may also point at an AuditCompressor and a
            // SimulatorCagiCompressor through nullable keys that do not cascade. The audit link
            // spans both columns of AuditCompressor's composite key, and SQL Server checks it only
            // when both halves are non-null. An audit or simulator compressor that is still
            // referenced here cannot be deleted.
            CreateTable(
                "dbo.CompressorCentrifugeMeasurement",
                c => new
                    {
                        Id = c.Guid(nullable: false, identity: true),
                        CompressorId = c.Guid(nullable: false),
                        KnownName = c.String(nullable: false),
                        UsValue = c.Decimal(nullable: false, precision: 38, scale: 18),
                        SiValue = c.Decimal(nullable: false, precision: 38, scale: 18),
                        LowLimit = c.Decimal(nullable: false, precision: 38, scale: 18),
                        HighLimit = c.Decimal(nullable: false, precision: 38, scale: 18),
                        UsDefaultlValue = c.Decimal(nullable: false, precision: 38, scale: 18),
                        SiDefaultlValue = c.Decimal(nullable: false, precision: 38, scale: 18),
                        Overwritten = c.Boolean(nullable: false),
                        InsertDate = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        AuditCompressor_Id = c.Guid(),
                        AuditCompressor_AirAuditId = c.Guid(),
                        SimulatorCagiCompressor_Id = c.Guid(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.SimulatorCagiCompressor", t => t.SimulatorCagiCompressor_Id)
                .ForeignKey("dbo.AuditCompressor", t => new { t.AuditCompressor_Id, t.AuditCompressor_AirAuditId })
                .ForeignKey("dbo.Compressor", t => t.CompressorId, cascadeDelete: true)
                .Index(t => t.SimulatorCagiCompressor_Id)
                .Index(t => new { t.AuditCompressor_Id, t.AuditCompressor_AirAuditId })
                .Index(t => t.CompressorId);
            
            // Id has no identity, so the inserting code must supply it. A specs row can hang off a
            // library Compressor, an AuditCompressor or a SimulatorCagiCompressor, each through a
            // nullable key without cascade, so an owner can only be deleted after this row is
            // removed or unlinked. No key ties this table to the CompressorCentrifugeSpecsId
            // columns of AuditCompressor or SimulatorCagiCompressor, so the database does not
            // check those values.
            CreateTable(
                "dbo.CompressorCentrifugeSpecs",
                c => new
                    {
                        Id = c.Guid(nullable: false),
                        CreateDate = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        FullLoadHz = c.Decimal(nullable: false, precision: 38, scale: 18),
                        Hz25 = c.Decimal(nullable: false, precision: 38, scale: 18),
                        Hz30 = c.Decimal(nullable: false, precision: 38, scale: 18),
                        Hz35 = c.Decimal(nullable: false, precision: 38, scale: 18),
                        Hz40 = c.Decimal(nullable: false, precision: 38, scale: 18),
                        Hz45 = c.Decimal(nullable: false, precision: 38, scale: 18),
                        Hz50 = c.Decimal(nullable: false, precision: 38, scale: 18),
                        Hz55 = c.Decimal(nullable: false, precision: 38, scale: 18),
                        Hz60 = c.Decimal(nullable: false, precision: 38, scale: 18),
                        Hz62_5 = c.Decimal(nullable: false, precision: 38, scale: 18),
                        Hz65 = c.Decimal(nullable: false, precision: 38, scale: 18),
                        Hz67_5 = c.Decimal(nullable: false, precision: 38, scale: 18),
                        Kw = c.Decimal(nullable: false, precision: 38, scale: 18),
                        Rpm = c.Int(nullable: false),
                        TipSpeed = c.Decimal(nullable: false, precision: 38, scale: 18),
                        Compressor_Id = c.Guid(),
                        AuditCompressor_Id = c.Guid(),
                        AuditCompressor_AirAuditId = c.Guid(),
                        SimulatorCagiCompressor_Id = c.Guid(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.SimulatorCagiCompressor", t => t.SimulatorCagiCompressor_Id)
                .ForeignKey("dbo.AuditCompressor", t => new { t.AuditCompressor_Id, t.AuditCompressor_AirAuditId })
                .ForeignKey("dbo.Compressor", t => t.Compressor_Id)
                .Index(t => t.SimulatorCagiCompressor_Id)
                .Index(t => new { t.AuditCompressor_Id, t.AuditCompressor_AirAuditId })
                .Index(t => t.Compressor_Id);
            
            // Has the same three optional owners as CompressorCentrifugeSpecs, but only the
            // SimulatorCagiCompressor link cascades. Deleting a simulator compressor removes its
            // specs rows, while deleting a library or audit compressor that still has specs is
            // rejected. The caller must supply Id. StartsPerHour is the only integer measure, and
            // the rest are decimal(38,18).
            CreateTable(
                "dbo.CompressorSpecs",
                c => new
                    {
                        Id = c.Guid(nullable: false),
                        DateCreated = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        RatedPackage = c.Decimal(nullable: false, precision: 38, scale: 18),
                        RatedFullLoadAirendPower = c.Decimal(nullable: false, precision: 38, scale: 18),
                        MainMotorEfficiency = c.Decimal(nullable: false, precision: 38, scale: 18),
                        AuxPower = c.Decimal(nullable: false, precision: 38, scale: 18),
                        FanMotorEfficiency = c.Decimal(nullable: false, precision: 38, scale: 18),
                        RatedUnloadPower = c.Decimal(nullable: false, precision: 38, scale: 18),
                        RatedUnloadPercent = c.Decimal(nullable: false, precision: 38, scale: 18),
                        RatedFullLoadPressure = c.Decimal(nullable: false, precision: 38, scale: 18),
                        RatedFullLoadCapacity = c.Decimal(nullable: false, precision: 38, scale: 18),
                        BlowDownTime = c.Decimal(nullable: false, precision: 38, scale: 18),
                        MechanicalDelay = c.Decimal(nullable: false, precision: 38, scale: 18),
                        StartsPerHour = c.Int(nullable: false),
                        CycleTimeRequired = c.Decimal(nullable: false, precision: 38, scale: 18),
                        PowerAt25Capacity = c.Decimal(nullable: false, precision: 38, scale: 18),
                        PowerAt50Capacity = c.Decimal(nullable: false, precision: 38, scale: 18),
                        PowerAt75Capacity = c.Decimal(nullable: false, precision: 38, scale: 18),
                        LoadedPercent = c.Decimal(nullable: false, precision: 38, scale: 18),
                        IsKnownRatedPackage = c.Boolean(nullable: false),
                        AuditCompressor_Id = c.Guid(),
                        AuditCompressor_AirAuditId = c.Guid(),
                        SimulatorCagiCompressor_Id = c.Guid(),
                        Compressor_Id = c.Guid(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.SimulatorCagiCompressor", t => t.SimulatorCagiCompressor_Id, cascadeDelete: true)
                .ForeignKey("dbo.AuditCompressor", t => new { t.AuditCompressor_Id, t.AuditCompressor_AirAuditId })
                .ForeignKey("dbo.Compressor", t => t.Compressor_Id)
                .Index(t => t.SimulatorCagiCompressor_Id)
                .Index(t => new { t.AuditCompressor_Id, t.AuditCompressor_AirAuditId })
                .Index(t => t.Compressor_Id);
            
            // Measurement rows for a library Compressor, removed with it by cascade; callers
            // assign Id because it has no identity. Nothing in the schema limits how many rows of
            // one compressor have IsDefaultMeasurement set. AuditCompressorMeasurement and
            // SimulatorCompressorMeasurement repeat these columns but tie to their parents
            // differently.
            CreateTable(
                "dbo.CompressorMeasurement",
                c => new
                    {
                        Id = c.Guid(nullable: false),
                        CompressorId = c.Guid(nullable: false),
                        Name = c.String(nullable: false),
                        PowerMeasurement = c.Decimal(nullable: false, precision: 38, scale: 18),
                        FlowMeasurement = c.Decimal(nullable: false, precision: 38, scale: 18),
                        PressureMeasurement = c.Decimal(nullable: false, precision: 38, scale: 18),
                        IsDefaultMeasurement = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Compressor", t => t.CompressorId, cascadeDelete: true)
                .Index(t => t.CompressorId);
            
            // Memo is required and limited to nvarchar(150), so a longer memo is rejected;
            // SiteMemo's Memo has no such limit. Updated is a required string, not a date. Memos
            // cascade away with their Compressor.
            CreateTable(
                "dbo.CompressorMemo",
                c => new
                    {
                        Id = c.Guid(nullable: false, identity: true),
                        CompressorId = c.Guid(nullable: false),
                        Memo = c.String(nullable: false, maxLength: 150),
                        Updated = c.String(nullable: false),
                        InsertDate = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Compressor", t => t.CompressorId, cascadeDelete: true)
                .Index(t => t.CompressorId);
            
            // Customer cascades from Account but refers to Location through an optional key
            // without cascade. As a result, a Location with customers cannot be deleted, and
            // because Location cascades from Region, neither can that Region. Name, Address, City,
            // Country and PostalCode are required, and PostalCode takes at most 25 characters.
            // Contact, Project and LinkedCustomer point here without cascade, so a customer can
            // only be deleted after those rows are gone.
            CreateTable(
                "dbo.Customer",
                c => new
                    {
                        Id = c.Guid(nullable: false, identity: true),
                        AccountId = c.Guid(nullable: false),
                        Name = c.String(nullable: false, maxLength: 150),
                        Address = c.String(nullable: false, maxLength: 150),
                        City = c.String(nullable: false, maxLength: 100),
                        LocationId = c.Guid(),
                        Country = c.String(nullable: false, maxLength: 100),
                        PostalCode = c.String(nullable: false, maxLength: 25),
                        Website = c.String(maxLength: 150),
                        PhoneNumber = c.String(maxLength: 50),
                        LogoImagePath = c.String(maxLength: 200),
                        BelranorAdded = c.Boolean(nullable: false),
                        DateModified = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        DateCreated = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Account", t => t.AccountId, cascadeDelete: true)
                .ForeignKey("dbo.Location", t => t.LocationId)
                .Index(t => t.AccountId)
                .Index(t => t.LocationId);
            
            // Contact refers to Customer without cascade. An account deletion that cascades to its
            // customers therefore fails on any customer that still has contacts. PhoneNumber is
            // required here but optional in ProjectContact.
            CreateTable(
                "dbo.Contact",
                c => new
                    {
                        Id = c.Guid(nullable: false, identity: true),
                        CustomerId = c.Guid(nullable: false),
                        Name = c.String(nullable: false, maxLength: 150),
                        PhoneNumber = c.String(nullable: false, maxLength: 50),
                        Extension = c.String(maxLength: 25),
                        Email = c.String(maxLength: 100),
                        Title = c.String(maxLength: 100),
                        DateCreated = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Customer", t => t.CustomerId)
                .Index(t => t.CustomerId);
            
            // Location belongs to a Region with an int key and is deleted with it. Site also
            // cascades from Location, but Customer's link does not. UtilityLocation joins
            // locations to utilities many-to-many. Abbreviation is limited to 10 characters.
            CreateTable(
                "dbo.Location",
                c => new
                    {
                        Id = c.Guid(nullable: false, identity: true),
                        RegionId = c.Int(nullable: false),
                        Name = c.String(),
                        Abbreviation = c.String(maxLength: 10),
                        DateCreated = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Region", t => t.RegionId, cascadeDelete: true)
                .Index(t => t.RegionId);
            
            // Region keys are plain ints without identity, so rows are inserted with explicit ids.
            // Location and UserSettings cascade from Region, so deleting one region can remove
            // locations, sites, utility links and user settings in one statement. That delete
            // fails instead if a customer still points at an affected location.
            CreateTable(
                "dbo.Region",
                c => new
                    {
                        Id = c.Int(nullable: false),
                        Name = c.String(),
                        DateCreated = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.Id);
            
            // Utility declares no foreign key of its own, so a row is not tied to any account.
            // UserSettings.DefaultUtilityId points here without cascade, so a utility chosen as a
            // default cannot be deleted until that setting is cleared. BaseRate and DemandRate are
            // required decimals, and the contact fields are unbounded strings.
            CreateTable(
                "dbo.Utility",
                c => new
                    {
                        Id = c.Guid(nullable: false, identity: true),
                        Name = c.String(),
                        City = c.String(),
                        BaseRate = c.Decimal(nullable: false, precision: 38, scale: 18),
                        DemandRate = c.Decimal(nullable: false, precision: 38, scale: 18),
                        ContactName = c.String(),
                        ContactEmail = c.String(),
                        ContactAddress = c.String(),
                        ContactZip = c.String(),
                        ContactPhone = c.String(),
                        ContactWebsite = c.String(),
                        BelranorAdded = c.Boolean(nullable: false),
                        Favorite = c.Boolean(nullable: false),
                        DateModified = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        DateCreated = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.Id);
            
            // Project refers to Account, Customer and EzAudit, none with cascade, while Customer
            // itself cascades from Account, so an account or customer that still has projects
            // cannot be deleted. AirAuditId carries no key here; the link runs the other way, with
            // AirAudit.Id referring to Project.Id. Calculator, Simulator, Report, ProjectContact,
            // ProjectCustomer, SharedProject, ProjectLock and AirAudit all cascade from Project. A
            // project delete still fails if a calculator under it has CalculatorOutput rows.
            CreateTable(
                "dbo.Project",
                c => new
                    {
                        Id = c.Guid(nullable: false, identity: true),
                        AccountId = c.Guid(nullable: false),
                        AirAuditId = c.Guid(),
                        EzAuditId = c.Guid(),
                        CustomerId = c.Guid(nullable: false),
                        Name = c.String(),
                        CreatedBy = c.String(nullable: false, maxLength: 50),
                        DateUpdated = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        DateModified = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        DateCreated = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Account", t => t.AccountId)
                .ForeignKey("dbo.Customer", t => t.CustomerId)
                .ForeignKey("dbo.EzAudit", t => t.EzAuditId)
                .Index(t => t.AccountId)
                .Index(t => t.CustomerId)
                .Index(t => t.EzAuditId);
            
            // AirAudit shares its key with Project: Id is both the primary key and a cascading
            // foreign key to Project.Id. Each project therefore has at most one air audit, and the
            // audit must reuse the project's Id. The separate index on Id exists because Id is
            // also declared as a foreign key. ShiftSetId is required and cascades, so deleting a
            // ShiftSet removes every audit that uses it, together with that audit's children.
            // IgnoredFiles.Up hangs its IgnoredFile table from here by AirAuditId.
            CreateTable(
                "dbo.AirAudit",
                c => new
                    {
                        Id = c.Guid(nullable: false),
                        ShiftSetId = c.Guid(nullable: false),
                        IsSufficientAuditData = c.Boolean(nullable: false),
                        AnnualHours = c.Decimal(nullable: false, precision: 38, scale: 18),
                        IsAuditValidForReporting = c.Boolean(nullable: false),
                        DateModified = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        DateCreated = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Project", t => t.Id, cascadeDelete: true)
                .ForeignKey("dbo.ShiftSet", t => t.ShiftSetId, cascadeDelete: true)
                .Index(t => t.Id)
                .Index(t => t.ShiftSetId);
            
            // The primary key is the pair (Id, AirAuditId), so every table that refers here must
            // carry both values, as the AuditCompressor_Id and AuditCompressor_AirAuditId columns
            // do. The same Id may appear under two different audits. Rows cascade away with their
            // AirAudit. CompressorSpecsId and CompressorCentrifugeSpecsId are required Guids with
            // no foreign key, so the database never checks them against the specs tables.
            CreateTable(
                "dbo.AuditCompressor",
                c => new
                    {
                        Id = c.Guid(nullable: false),
                        AirAuditId = c.Guid(nullable: false),
                        Name = c.String(),
                        Manufacturer = c.String(),
                        ModelNumber = c.String(),
                        Type = c.String(),
                        ControlType = c.String(),
                        CoolingType = c.String(),
                        Stages = c.Int(nullable: false),
                        NominalHp = c.Decimal(nullable: false, precision: 38, scale: 18),
                        PowerMeasurementIncludesHp = c.Boolean(nullable: false),
                        IsStandby = c.Boolean(nullable: false),
                        HasCagiCurve = c.Boolean(nullable: false),
                        HasCustomCurve = c.Boolean(nullable: false),
                        UseCagiCurve = c.Boolean(nullable: false),
                        UseGenericCurve = c.Boolean(nullable: false),
                        UseCustomCurve = c.Boolean(nullable: false),
                        PowerReadingIncludesFanAuxPower = c.Boolean(nullable: false),
                        PowerDataFileVolts = c.Decimal(nullable: false, precision: 38, scale: 18),
                        PowerDataFilePowerFactor = c.Decimal(nullable: false, precision: 38, scale: 18),
                        DateCreated = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        FlowChannelNumber = c.Int(nullable: false),
                        FlowDataFileName = c.String(),
                        PressureChannelNumber = c.Int(nullable: false),
                        PressureDataFileName = c.String(),
                        PowerChannelNumber = c.Int(nullable: false),
                        PowerDataFileName = c.String(),
                        CompressorSpecsId = c.Guid(nullable: false),
                        HasCagiDataSheet = c.Boolean(nullable: false),
                        CompressorCentrifugeSpecsId = c.Guid(nullable: false),
                    })
                .PrimaryKey(t => new { t.Id, t.AirAuditId })
                .ForeignKey("dbo.AirAudit", t => t.AirAuditId, cascadeDelete: true)
                .Index(t => t.AirAuditId);
            
            // The nullable composite key to AuditCompressor cascades, so measurements go with
            // their compressor and, through it, with the audit. CompressorId is required but has
            // no foreign key, so only the AuditCompressor pair is checked. If either half of that
            // pair is null, the foreign key does not check the row at all.
            CreateTable(
                "dbo.AuditCompressorMeasurement",
                c => new
                    {
                        Id = c.Guid(nullable: false),
                        CompressorId = c.Guid(nullable: false),
                        Name = c.String(nullable: false),
                        PowerMeasurement = c.Decimal(nullable: false, precision: 38, scale: 18),
                        FlowMeasurement = c.Decimal(nullable: false, precision: 38, scale: 18),
                        PressureMeasurement = c.Decimal(nullable: false, precision: 38, scale: 18),
                        IsDefaultMeasurement = c.Boolean(nullable: false),
                        AuditCompressor_Id = c.Guid(),
                        AuditCompressor_AirAuditId = c.Guid(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.AuditCompressor", t => new { t.AuditCompressor_Id, t.AuditCompressor_AirAuditId }, cascadeDelete: true)
                .Index(t => new { t.AuditCompressor_Id, t.AuditCompressor_AirAuditId });
            
            // Data file of an audit, keyed by (Id, AirAuditId) and deleted with the audit;
            // IgnoredFiles.Up gives the IgnoredFile table the same key shape and cascade.
            // ChannelData is c.Binary() without a length, which maps to varbinary(max), so the
            // column has no fixed size below SQL Server's 2 GB limit. TotalSamples and SampleRate
            // are ints, so they cannot exceed 2,147,483,647.
            CreateTable(
                "dbo.DataFile",
                c => new
                    {
                        Id = c.Guid(nullable: false),
                        AirAuditId = c.Guid(nullable: false),
                        FileName = c.String(),
                        LogStart = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        LogEnd = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        SampleRate = c.Int(nullable: false),
                        TotalSamples = c.Int(nullable: false),
                        ChannelData = c.Binary(),
                        DateSampleRatePartialHeader = c.String(),
                        DateCreated = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => new { t.Id, t.AirAuditId })
                .ForeignKey("dbo.AirAudit", t => t.AirAuditId, cascadeDelete: true)
                .Index(t => t.AirAuditId);
            
            // ShiftSet has no parent. AirAudit and SimulatorSystem refer to it with cascade, so
            // deleting a set removes those rows and everything below them. Shift's link is
            // optional and does not cascade, so a set that still has shifts cannot be deleted.
            CreateTable(
                "dbo.ShiftSet",
                c => new
                    {
                        Id = c.Guid(nullable: false, identity: true),
                        IsShiftManualOverride = c.Boolean(nullable: false),
                        DateCreated = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.Id);
            
            // Shifts link to a set through the optional ShiftSet_Id, so a shift may exist without
            // a set. HoursPerShift, DaysPerWeek and WeeksPerYear are decimals, so a value such as
            // 7.5 hours is kept exactly. Nothing here makes ShiftNumber unique within a set.
            CreateTable(
                "dbo.Shift",
                c => new
                    {
                        Id = c.Guid(nullable: false, identity: true),
                        ShiftNumber = c.Int(nullable: false),
                        HoursPerShift = c.Decimal(nullable: false, precision: 38, scale: 18),
                        DaysPerWeek = c.Decimal(nullable: false, precision: 38, scale: 18),
                        WeeksPerYear = c.Decimal(nullable: false, precision: 38, scale: 18),
                        DateCreated = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        ShiftSet_Id = c.Guid(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.ShiftSet", t => t.ShiftSet_Id)
                .Index(t => t.ShiftSet_Id);
            
            // AuditSite shares its key with AirAudit the same way AirAudit shares its key with
            // Project. There is at most one site row per audit, it reuses the audit's Id, and it
            // is deleted with the audit. Unlike Site, it has no link to Location or Account.
            CreateTable(
                "dbo.AuditSite",
                c => new
                    {
                        Id = c.Guid(nullable: false),
                        City = c.String(),
                        Elevation = c.Decimal(nullable: false, precision: 38, scale: 18),
                        AverageTemperature = c.Decimal(nullable: false, precision: 38, scale: 18),
                        AverageHumidity = c.Decimal(nullable: false, precision: 38, scale: 18),
                        DateCreated = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.AirAudit", t => t.Id, cascadeDelete: true)
                .Index(t => t.Id);
            
            // Shares its key with AirAudit in the same one-to-one way as AuditSite: Id must equal
            // an existing AirAudit.Id, and the row cascades away with the audit. It has no foreign
            // key to Utility, so changing or deleting a Utility row never reaches it.
            CreateTable(
                "dbo.AuditUtility",
                c => new
                    {
                        Id = c.Guid(nullable: false),
                        Name = c.String(),
                        BaseRate = c.Decimal(nullable: false, precision: 38, scale: 18),
                        DemandRate = c.Decimal(nullable: false, precision: 38, scale: 18),
                        DateCreated = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.AirAudit", t => t.Id, cascadeDelete: true)
                .Index(t => t.Id);
            
            // Keyed by (Id, ProjectId), so CalculatorInput and CalculatorOutput must carry both
            // columns to refer to a calculator. It cascades from Project. SiteId is optional and
            // CalculatorTypeId is required, and neither cascades, so a Site or CalculatorType in
            // use cannot be deleted. A Site delete therefore fails while any calculator names that
            // site, even though Site itself cascades from Account and Location.
            CreateTable(
                "dbo.Calculator",
                c => new
                    {
                        Id = c.Guid(nullable: false),
                        ProjectId = c.Guid(nullable: false),
                        DateAdded = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        SiteId = c.Guid(),
                        CalculatorTypeId = c.Int(nullable: false),
                        Name = c.String(),
                        PerformedBy = c.String(),
                        CalculationDate = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        Description = c.String(),
                        Memo = c.String(),
                        DateCreated = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => new { t.Id, t.ProjectId })
                .ForeignKey("dbo.Project", t => t.ProjectId, cascadeDelete: true)
                .ForeignKey("dbo.Site", t => t.SiteId)
                .ForeignKey("dbo.CalculatorType", t => t.CalculatorTypeId)
                .Index(t => t.ProjectId)
                .Index(t => t.SiteId)
                .Index(t => t.CalculatorTypeId);
            
            // Int key with no identity, so types are inserted with explicit ids. Calculator refers
            // here without cascade, so a type in use cannot be deleted.
            CreateTable(
                "dbo.CalculatorType",
                c => new
                    {
                        Id = c.Int(nullable: false),
                        Name = c.String(),
                    })
                .PrimaryKey(t => t.Id);
            
            // The key (Id, CalculatorId, ProjectId) embeds the calculator's two-column key. The
            // cascading foreign key on that pair removes inputs together with their calculator.
            // InputName is free text, and nothing here stops two inputs of one calculator from
            // sharing a name.
            CreateTable(
                "dbo.CalculatorInput",
                c => new
                    {
                        Id = c.Guid(nullable: false),
                        CalculatorId = c.Guid(nullable: false),
                        ProjectId = c.Guid(nullable: false),
                        InputName = c.String(),
                        InputValue = c.Decimal(nullable: false, precision: 38, scale: 18),
                        DateCreated = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => new { t.Id, t.CalculatorId, t.ProjectId })
                .ForeignKey("dbo.Calculator", t => new { t.CalculatorId, t.ProjectId }, cascadeDelete: true)
                .Index(t => new { t.CalculatorId, t.ProjectId });
            
            // Mirrors CalculatorInput except that its foreign key does not cascade. A calculator
            // that has outputs cannot be deleted until its outputs are. Because Calculator
            // cascades from Project, deleting such a calculator's project fails the same way.
            CreateTable(
                "dbo.CalculatorOutput",
                c => new
                    {
                        Id = c.Guid(nullable: false),
                        CalculatorId = c.Guid(nullable: false),
                        ProjectId = c.Guid(nullable: false),
                        OutputName = c.String(),
                        OutputValue = c.Decimal(nullable: false, precision: 38, scale: 18),
                        DateCreated = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => new { t.Id, t.CalculatorId, t.ProjectId })
                .ForeignKey("dbo.Calculator", t => new { t.CalculatorId, t.ProjectId })
                .Index(t => new { t.CalculatorId, t.ProjectId });
            
            // Site cascades from both Account and Location, and LocationId is required here,
            // whereas Customer's is optional. SiteMemo cascades from Site, but Calculator.SiteId
            // does not, so a site used by a calculator cannot be deleted. The summer, winter and
            // average temperature and humidity values are separate required decimals, and the
            // schema does not check their ranges or how they relate to each other.
            CreateTable(
                "dbo.Site",
                c => new
                    {
                        Id = c.Guid(nullable: false, identity: true),
                        AccountId = c.Guid(nullable: false),
                        City = c.String(),
                        LocationId = c.Guid(nullable: false),
                        PostalCode = c.String(),
                        Elevation = c.Decimal(nullable: false, precision: 38, scale: 18),
                        SummerAmbientTemperature = c.Decimal(nullable: false, precision: 38, scale: 18),
                        WinterAmbientTemperature = c.Decimal(nullable: false, precision: 38, scale: 18),
                        AverageTemperature = c.Decimal(nullable: false, precision: 38, scale: 18),
                        SummerRelativeHumidity = c.Decimal(nullable: false, precision: 38, scale: 18),
                        WinterRelativeHumidity = c.Decimal(nullable: false, precision: 38, scale: 18),
                        AverageHumidity = c.Decimal(nullable: false, precision: 38, scale: 18),
                        BelranorAdded = c.Boolean(nullable: false),
                        Favorite = c.Boolean(nullable: false),
                        DateModified = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        DateCreated = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Account", t => t.AccountId, cascadeDelete: true)
                .ForeignKey("dbo.Location", t => t.LocationId, cascadeDelete: true)
                .Index(t => t.AccountId)
                .Index(t => t.LocationId);
            
            // Memos cascade away with their Site. Memo is required and unbounded here, and Updated
            // is a required string rather than a date.
            CreateTable(
                "dbo.SiteMemo",
                c => new
                    {
                        Id = c.Guid(nullable: false, identity: true),
                        SiteId = c.Guid(nullable: false),
                        Memo = c.String(nullable: false),
                        Updated = c.String(nullable: false),
                        InsertDate = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Site", t => t.SiteId, cascadeDelete: true)
                .Index(t => t.SiteId);
            
            // Contacts belong to one project and are deleted with it; they are separate from the
            // customer-level Contact table. Only Name is required, with at most 150 characters.
            // PhoneNumber and Email are optional, with limits of 50 and 100.
            CreateTable(
                "dbo.ProjectContact",
                c => new
                    {
                        Id = c.Guid(nullable: false, identity: true),
                        ProjectId = c.Guid(nullable: false),
                        Name = c.String(nullable: false, maxLength: 150),
                        PhoneNumber = c.String(maxLength: 50),
                        Email = c.String(maxLength: 100),
                        DateCreated = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Project", t => t.ProjectId, cascadeDelete: true)
                .Index(t => t.ProjectId);
            
            // EzAudit declares no foreign key, so AccountId is not checked against Account.
            // Project.EzAuditId refers here without cascade, so an EzAudit used by a project
            // cannot be deleted, and deleting a project leaves its EzAudit row in place.
            CreateTable(
                "dbo.EzAudit",
                c => new
                    {
                        Id = c.Guid(nullable: false, identity: true),
                        AccountId = c.Guid(nullable: false),
                        CreatedDate = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.Id);
            
            // Shares its key with Project the way AirAudit does: each project has at most one
            // ProjectCustomer row, whose Id equals the project's Id, and the row is deleted with
            // the project. It has no key to Customer, so edits to a Customer row do not change it.
            CreateTable(
                "dbo.ProjectCustomer",
                c => new
                    {
                        Id = c.Guid(nullable: false),
                        Name = c.String(),
                        Website = c.String(),
                        PhoneNumber = c.String(),
                        Address = c.String(),
                        City = c.String(),
                        State = c.String(),
                        PostalCode = c.String(),
                        DateCreated = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Project", t => t.Id, cascadeDelete: true)
                .Index(t => t.Id);
            
            // Report holds only its own id and its owning project, and it is deleted with that
            // project. No column here ties a report to a ReportTemplate.
            CreateTable(
                "dbo.Report",
                c => new
                    {
                        Id = c.Guid(nullable: false, identity: true),
                        ProjectId = c.Guid(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Project", t => t.ProjectId, cascadeDelete: true)
                .Index(t => t.ProjectId);
            
            // Templates use explicit int ids and cascade from ReportType. ToolTypesId is a
            // required int with no foreign key. ReportSectionConfiguration refers here without
            // cascade, so a template that has sections cannot be deleted, and neither can its
            // ReportType.
            CreateTable(
                "dbo.ReportTemplate",
                c => new
                    {
                        Id = c.Int(nullable: false),
                        Name = c.String(),
                        ReportTypeId = c.Int(nullable: false),
                        ToolTypesId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.ReportType", t => t.ReportTypeId, cascadeDelete: true)
                .Index(t => t.ReportTypeId);
            
            // Explicit int ids. Deleting a type cascades to its templates, and that delete fails
            // if any ReportSectionConfiguration row still sits under one of those templates.
            CreateTable(
                "dbo.ReportType",
                c => new
                    {
                        Id = c.Int(nullable: false),
                        Name = c.String(),
                    })
                .PrimaryKey(t => t.Id);
            
            // Simulator hangs from Project with cascade and from SimulatorType without.
            // SimulatorBasicComparison, SimulatorControlComparison and SimulatorSystemComparison
            // all cascade from it, so a project delete reaches down through each comparison to its
            // output rows.
            CreateTable(
                "dbo.Simulator",
                c => new
                    {
                        Id = c.Guid(nullable: false, identity: true),
                        ProjectId = c.Guid(nullable: false),
                        SimulatorTypeId = c.Int(nullable: false),
                        Name = c.String(),
                        PerformedBy = c.String(),
                        Description = c.String(),
                        Memo = c.String(),
                        DateModified = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        DateCreated = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Project", t => t.ProjectId, cascadeDelete: true)
                .ForeignKey("dbo.SimulatorType", t => t.SimulatorTypeId)
                .Index(t => t.ProjectId)
                .Index(t => t.SimulatorTypeId);
            
            // Id has no identity and must be supplied. SimulatorCagiCompressor and
            // BasicComparisonOutputSummary both cascade from this table. Nothing makes
            // VersionNumber unique per simulator, so two comparisons under one simulator may share
            // a version.
            CreateTable(
                "dbo.SimulatorBasicComparison",
                c => new
                    {
                        Id = c.Guid(nullable: false),
                        SimulatorId = c.Guid(nullable: false),
                        SystemVolume = c.Decimal(nullable: false, precision: 38, scale: 18),
                        LoadPressure = c.Decimal(nullable: false, precision: 38, scale: 18),
                        UnloadPressure = c.Decimal(nullable: false, precision: 38, scale: 18),
                        AverageFlow = c.Decimal(nullable: false, precision: 38, scale: 18),
                        IncludeAnnualCost = c.Boolean(nullable: false),
                        PowerCost = c.Decimal(nullable: false, precision: 38, scale: 18),
                        AnnualOperatingHours = c.Decimal(nullable: false, precision: 38, scale: 18),
                        DateCreated = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        VersionName = c.String(),
                        VersionNumber = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Simulator", t => t.SimulatorId, cascadeDelete: true)
                .Index(t => t.SimulatorId);
            
            // A compressor placed in a basic comparison, deleted with it.
            // OriginalLibraryCompressorId, CompressorSpecsId and CompressorCentrifugeSpecsId are
            // required Guids with no foreign keys, so they are never checked, and deleting the
            // library Compressor leaves this row intact. CompressorSpecs rows cascade from here.
            // CompressorCentrifugeSpecs and CompressorCentrifugeMeasurement rows that point here
            // do not cascade, so they block deleting this row and, through the cascade chain, its
            // comparison, simulator and project.
            CreateTable(
                "dbo.SimulatorCagiCompressor",
                c => new
                    {
                        Id = c.Guid(nullable: false, identity: true),
                        SimulatorBasicComparisonId = c.Guid(nullable: false),
                        OriginalLibraryCompressorId = c.Guid(nullable: false),
                        Name = c.String(maxLength: 100),
                        Manufacturer = c.String(maxLength: 150),
                        ModelNumber = c.String(nullable: false, maxLength: 150),
                        Type = c.String(nullable: false, maxLength: 150),
                        CoolingType = c.String(),
                        Stages = c.Int(nullable: false),
                        IsSimulated = c.Boolean(nullable: false),
                        Color = c.String(),
                        LineWidth = c.Int(nullable: false),
                        LoadPressure = c.Decimal(nullable: false, precision: 38, scale: 18),
                        UnloadPressure = c.Decimal(nullable: false, precision: 38, scale: 18),
                        IsOn = c.Boolean(nullable: false),
                        ControlType = c.String(nullable: false, maxLength: 150),
                        NominalHp = c.Decimal(nullable: false, precision: 38, scale: 18),
                        HasCagiDataSheet = c.Boolean(nullable: false),
                        PowerMeasurementIncludesHp = c.Boolean(nullable: false),
                        InstallationCost = c.Decimal(nullable: false, precision: 38, scale: 18),
                        AnnualMaintenanceCost = c.Decimal(nullable: false, precision: 38, scale: 18),
                        OtherAnnualCost = c.Decimal(nullable: false, precision: 38, scale: 18),
                        ColorOrderIndex = c.Int(nullable: false),
                        HasCagiCurve = c.Boolean(nullable: false),
                        HasCustomCurve = c.Boolean(nullable: false),
                        UseCagiCurve = c.Boolean(nullable: false),
                        UseGenericCurve = c.Boolean(nullable: false),
                        UseCustomCurve = c.Boolean(nullable: false),
                        DateCreated = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        CompressorSpecsId = c.Guid(nullable: false),
                        CompressorCentrifugeSpecsId = c.Guid(nullable: false),
                        UseCurvesForCalculations = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.SimulatorBasicComparison", t => t.SimulatorBasicComparisonId, cascadeDelete: true)
                .Index(t => t.SimulatorBasicComparisonId);
            
            // Created with two compressor columns: a required CompressorId and a nullable
            // SimulatorCagiCompressor_Id, with an index on the latter but no foreign key.
            // IgnoredFiles.Up depends on exactly this shape. It drops that index by its column,
            // drops CompressorId, renames SimulatorCagiCompressor_Id to CompressorId, makes it
            // non-null and adds a cascading key to SimulatorCagiCompressor. If any row still has a
            // null SimulatorCagiCompressor_Id when that step runs, the non-null change fails.
            CreateTable(
                "dbo.SimulatorCompressorMeasurement",
                c => new
                    {
                        Id = c.Guid(nullable: false),
                        CompressorId = c.Guid(nullable: false),
                        SimulatorCagiCompressor_Id = c.Guid(),
                        Name = c.String(nullable: false),
                        PowerMeasurement = c.Decimal(nullable: false, precision: 38, scale: 18),
                        FlowMeasurement = c.Decimal(nullable: false, precision: 38, scale: 18),
                        PressureMeasurement = c.Decimal(nullable: false, precision: 38, scale: 18),
                        IsDefaultMeasurement = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .Index(t => t.SimulatorCagiCompressor_Id);
            
            // Output header of a basic comparison, removed with it.
            // BasicComparisonOutputCompressorSummary cascades from here, and its points cascade
            // from that table, so clearing a comparison clears its whole output tree. MaxAcfm,
            // MaxPowerKilowatts, AcfmInterval and PowerInterval are required decimals, and the
            // schema does not check their ranges.
            CreateTable(
                "dbo.BasicComparisonOutputSummary",
                c => new
                    {
                        Id = c.Guid(nullable: false, identity: true),
                        SimulatorBasicComparisonId = c.Guid(nullable: false),
                        ReportName = c.String(),
                        MaxAcfm = c.Decimal(nullable: false, precision: 38, scale: 18),
                        MaxPowerKilowatts = c.Decimal(nullable: false, precision: 38, scale: 18),
                        AcfmInterval = c.Decimal(nullable: false, precision: 38, scale: 18),
                        PowerInterval = c.Decimal(nullable: false, precision: 38, scale: 18),
                        DateCreated = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.SimulatorBasicComparison", t => t.SimulatorBasicComparisonId, cascadeDelete: true)
                .Index(t => t.SimulatorBasicComparisonId);
            
            // The parent column is named BasicComparisonId, but it refers to
            // BasicComparisonOutputSummary, not SimulatorBasicComparison, and it cascades.
            // CompressorId has no foreign key, so it is not checked against
            // SimulatorCagiCompressor or any other table.
            CreateTable(
                "dbo.BasicComparisonOutputCompressorSummary",
                c => new
                    {
                        Id = c.Guid(nullable: false, identity: true),
                        BasicComparisonId = c.Guid(nullable: false),
                        CompressorId = c.Guid(nullable: false),
                        Name = c.String(),
                        AnnualCost = c.Decimal(nullable: false, precision: 38, scale: 18),
                        PowerAtZeroFlow = c.Decimal(nullable: false, precision: 38, scale: 18),
                        ColorIndex = c.Int(nullable: false),
                        DateCreated = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.BasicComparisonOutputSummary", t => t.BasicComparisonId, cascadeDelete: true)
                .Index(t => t.BasicComparisonId);
            
            // Bottom of the basic comparison output tree: each point cascades from its compressor
            // summary. ControlComparisonOutputControlDataPoint repeats the same four measures and
            // DateCreated.
            CreateTable(
                "dbo.BasicComparisonOutputCompressorPoint",
                c => new
                    {
                        Id = c.Guid(nullable: false, identity: true),
                        BasicComparisonOutputCompressorSummaryId = c.Guid(nullable: false),
                        PowerPercentage = c.Decimal(nullable: false, precision: 38, scale: 18),
                        FlowPercentage = c.Decimal(nullable: false, precision: 38, scale: 18),
                        Scfm = c.Decimal(nullable: false, precision: 38, scale: 18),
                        PackageKilowatts = c.Decimal(nullable: false, precision: 38, scale: 18),
                        DateCreated = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.BasicComparisonOutputCompressorSummary", t => t.BasicComparisonOutputCompressorSummaryId, cascadeDelete: true)
                .Index(t => t.BasicComparisonOutputCompressorSummaryId);
            
            // Id must be supplied. Rows are deleted with their Simulator, and SimulatorControl and
            // ControlComparisonOutputSummary cascade from here. BaselineSystemVersion and
            // BaselineSystemName are plain values with no key to another table, and MaintenanceDue
            // is required, so every row needs a date.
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
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Simulator", t => t.SimulatorId, cascadeDelete: true)
                .Index(t => t.SimulatorId);
            
            // A control entry of a control comparison, removed with it. SystemId is optional and
            // has no foreign key, so it is not checked. TotalFacilityPower and FacilityEnergy are
            // ints while the cost columns are decimals, so those two columns hold whole numbers
            // only.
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
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.SimulatorControlComparison", t => t.SimulatorControlComparisonId, cascadeDelete: true)
                .Index(t => t.SimulatorControlComparisonId);
            
            // Only SimulatorControlsComparisonId is tied to SimulatorControlComparison, with
            // cascade and an index. The nullable SimulatorControlComparison_Id column has neither
            // a key nor an index, so the database does not check its value.
            // ControlComparisonOutputControlSummary cascades from this table.
            CreateTable(
                "dbo.ControlComparisonOutputSummary",
                c => new
                    {
                        Id = c.Guid(nullable: false, identity: true),
                        SimulatorControlsComparisonId = c.Guid(nullable: false),
                        ReportName = c.String(),
                        MaxAcfm = c.Decimal(nullable: false, precision: 38, scale: 18),
                        MaxPowerKilowatts = c.Decimal(nullable: false, precision: 38, scale: 18),
                        AcfmInterval = c.Decimal(nullable: false, precision: 38, scale: 18),
                        PowerInterval = c.Decimal(nullable: false, precision: 38, scale: 18),
                        DateCreated = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        SimulatorControlComparison_Id = c.Guid(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.SimulatorControlComparison", t => t.SimulatorControlsComparisonId, cascadeDelete: true)
                .Index(t => t.SimulatorControlsComparisonId);
            
            // The parent column ControlsComparisonId refers to ControlComparisonOutputSummary, not
            // SimulatorControlComparison, and it cascades. ControlId has no foreign key, so it is
            // not checked against SimulatorControl.
            CreateTable(
                "dbo.ControlComparisonOutputControlSummary",
                c => new
                    {
                        Id = c.Guid(nullable: false, identity: true),
                        ControlsComparisonId = c.Guid(nullable: false),
                        ControlId = c.Guid(nullable: false),
                        AnnualCost = c.Decimal(nullable: false, precision: 38, scale: 18),
                        Name = c.String(),
                        PowerAtZeroFlow = c.Decimal(nullable: false, precision: 38, scale: 18),
                        ColorIndex = c.Int(nullable: false),
                        DateCreated = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.ControlComparisonOutputSummary", t => t.ControlsComparisonId, cascadeDelete: true)
                .Index(t => t.ControlsComparisonId);
            
            // Leaf of the control comparison output tree, removed with its control summary. A
            // Simulator delete therefore cascades through SimulatorControlComparison, the output
            // summary and the control summary down to these points.
            CreateTable(
                "dbo.ControlComparisonOutputControlDataPoint",
                c => new
                    {
                        Id = c.Guid(nullable: false, identity: true),
                        ControlComparisonOutputControlSummaryId = c.Guid(nullable: false),
                        PowerPercentage = c.Decimal(nullable: false, precision: 38, scale: 18),
                        FlowPercentage = c.Decimal(nullable: false, precision: 38, scale: 18),
                        Scfm = c.Decimal(nullable: false, precision: 38, scale: 18),
                        PackageKilowatts = c.Decimal(nullable: false, precision: 38, scale: 18),
                        DateCreated = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.ControlComparisonOutputControlSummary", t => t.ControlComparisonOutputControlSummaryId, cascadeDelete: true)
                .Index(t => t.ControlComparisonOutputControlSummaryId);
            
            // Explicit int ids. Simulator refers here without cascade, so a type that any
            // simulator uses cannot be deleted.
            CreateTable(
                "dbo.SimulatorType",
                c => new
                    {
                        Id = c.Int(nullable: false),
                        Name = c.String(),
                    })
                .PrimaryKey(t => t.Id);
            
            // Deleted with its Simulator. SimulatorSystem refers here through a nullable key
            // without cascade, so a comparison that still has systems blocks its own deletion and,
            // through the cascade chain, the deletion of its simulator and project. Flow is an
            // int, while TotalWaterCosts is a decimal.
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
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Simulator", t => t.SimulatorId, cascadeDelete: true)
                .Index(t => t.SimulatorId);
            
            // Four keys follow different rules. SimulatorSystemComparison_Id, Utility_Id and
            // Site_Id are optional and do not cascade, so the comparison, SimulatorUtility or
            // SimulatorSite they name cannot be deleted while in use. ShiftSetId is required and
            // cascades, so deleting the shift set removes the system. ProjectId is optional with
            // no foreign key. Eem points here without cascade, so a system with Eems cannot be
            // deleted, and that also blocks deleting its ShiftSet.
            CreateTable(
                "dbo.SimulatorSystem",
                c => new
                    {
                        Id = c.Guid(nullable: false, identity: true),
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
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.SimulatorSystemComparison", t => t.SimulatorSystemComparison_Id)
                .ForeignKey("dbo.SimulatorUtility", t => t.Utility_Id)
                .ForeignKey("dbo.SimulatorSite", t => t.Site_Id)
                .ForeignKey("dbo.ShiftSet", t => t.ShiftSetId, cascadeDelete: true)
                .Index(t => t.SimulatorSystemComparison_Id)
                .Index(t => t.Utility_Id)
                .Index(t => t.Site_Id)
                .Index(t => t.ShiftSetId);
            
            // Eem rows attach to a SimulatorSystem through an optional key without cascade, so
            // they must be removed or unlinked before their system is deleted. Id has no identity
            // and must be supplied. Target and the design figures are required decimals.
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
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.SimulatorSystem", t => t.SimulatorSystem_Id)
                .Index(t => t.SimulatorSystem_Id);
            
            // A standalone row with a caller-supplied Guid and no foreign keys.
            // SimulatorSystem.Site_Id refers to it, so a site in use cannot be deleted.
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
            
            // Standalone like SimulatorSite, with no key to Utility. Only
            // SimulatorSystem.Utility_Id refers to it, and that link does not cascade.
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
            
            // Role ids are Guids filled in by the database when omitted. AccountRole links roles
            // to accounts and cascades from both sides. UserRole has a RoleId column but declares
            // no key to this table.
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
            
            // Nothing here makes AccountId unique, so one account may have several settings rows.
            // Deleting the Account or the Region removes them by cascade. DefaultUtilityId and
            // UserUnitSettingsId are optional and do not cascade, so a Utility or UserUnitSettings
            // row in use cannot be deleted.
            CreateTable(
                "dbo.UserSettings",
                c => new
                    {
                        Id = c.Guid(nullable: false, identity: true),
                        AccountId = c.Guid(nullable: false),
                        RegionId = c.Int(nullable: false),
                        DefaultUtilityId = c.Guid(),
                        UserUnitSettingsId = c.Guid(),
                        LoadedPercent = c.Decimal(nullable: false, precision: 38, scale: 18),
                        LogAirPath = c.String(),
                        DateCreated = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.UserUnitSettings", t => t.UserUnitSettingsId)
                .ForeignKey("dbo.Region", t => t.RegionId, cascadeDelete: true)
                .ForeignKey("dbo.Utility", t => t.DefaultUtilityId)
                .ForeignKey("dbo.Account", t => t.AccountId, cascadeDelete: true)
                .Index(t => t.UserUnitSettingsId)
                .Index(t => t.RegionId)
                .Index(t => t.DefaultUtilityId)
                .Index(t => t.AccountId);
            
            // Six separate foreign keys, one per measure, all point at Unit, each with its own
            // index and none cascading. A Unit chosen by any settings row cannot be deleted, and
            // because Unit cascades from UnitType, neither can that unit's type. MonetaryUnit is
            // free text rather than a Unit reference.
            CreateTable(
                "dbo.UserUnitSettings",
                c => new
                    {
                        Id = c.Guid(nullable: false, identity: true),
                        DistanceUnitId = c.Int(nullable: false),
                        FlowUnitId = c.Int(nullable: false),
                        PowerUnitId = c.Int(nullable: false),
                        PressureUnitId = c.Int(nullable: false),
                        TemperatureUnitId = c.Int(nullable: false),
                        VolumeUnitId = c.Int(nullable: false),
                        MonetaryUnit = c.String(),
                        DateCreated = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Unit", t => t.VolumeUnitId)
                .ForeignKey("dbo.Unit", t => t.TemperatureUnitId)
                .ForeignKey("dbo.Unit", t => t.PressureUnitId)
                .ForeignKey("dbo.Unit", t => t.PowerUnitId)
                .ForeignKey("dbo.Unit", t => t.FlowUnitId)
                .ForeignKey("dbo.Unit", t => t.DistanceUnitId)
                .Index(t => t.VolumeUnitId)
                .Index(t => t.TemperatureUnitId)
                .Index(t => t.PressureUnitId)
                .Index(t => t.PowerUnitId)
                .Index(t => t.FlowUnitId)
                .Index(t => t.DistanceUnitId);
            
            // Units use explicit int ids and belong to a UnitType, which deletes them with it.
            // Nothing checks that the unit chosen for PressureUnitId has a pressure type, for
            // example; any existing Unit id satisfies all six keys in UserUnitSettings.
            CreateTable(
                "dbo.Unit",
                c => new
                    {
                        Id = c.Int(nullable: false),
                        Name = c.String(maxLength: 100),
                        UnitTypeId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.UnitType", t => t.UnitTypeId, cascadeDelete: true)
                .Index(t => t.UnitTypeId);
            
            // Explicit int ids and no foreign keys of its own. Deleting a type cascades to its
            // units, and that delete fails if any UserUnitSettings row uses one of them.
            CreateTable(
                "dbo.UnitType",
                c => new
                    {
                        Id = c.Int(nullable: false),
                        Name = c.String(),
                    })
                .PrimaryKey(t => t.Id);
            
            // No foreign keys of its own. Account.UserProfileId points here without cascade, so a
            // profile cannot be deleted while an account still refers to it. RegionId is a
            // required int with no key to Region, and every string column is unbounded
            // nvarchar(max).
            CreateTable(
                "dbo.UserProfile",
                c => new
                    {
                        Id = c.Guid(nullable: false, identity: true),
                        ObjectId = c.String(),
                        Email = c.String(),
                        CompanyName = c.String(),
                        DistributorId = c.String(),
                        FirstName = c.String(),
                        LastName = c.String(),
                        Address = c.String(),
                        City = c.String(),
                        Location = c.String(),
                        PostalCode = c.String(),
                        PhoneNumber = c.String(),
                        RegionId = c.Int(nullable: false),
                        IsAuthorized = c.Boolean(nullable: false),
                        IsAccountDisabled = c.Boolean(nullable: false),
                        DateModified = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        DateCreated = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.Id);
            
            // No foreign keys are declared, so CreatedBy_ID and UpdatedBy_ID are not checked
            // against any table, and deleting a project or audit leaves these rows behind. IsValid
            // is a required bit, and the three measures are decimal(38,18).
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
            
            // CompressorId and ProjectId are required but never checked, because the table has no
            // foreign keys; rows remain after their project is deleted. The design and
            // rated-at-site values sit beside the averages as required decimals, and
            // TemperatureUnit is free text.
            CreateTable(
                "dbo.AuditOutputCompressorSummary",
                c => new
                    {
                        Id = c.Guid(nullable: false, identity: true),
                        CompressorId = c.Guid(nullable: false),
                        ProjectId = c.Guid(nullable: false),
                        Name = c.String(),
                        AnnualRunningHours = c.Decimal(nullable: false, precision: 38, scale: 18),
                        RunTimePercent = c.Decimal(nullable: false, precision: 38, scale: 18),
                        AnnualKiloWattHours = c.Decimal(nullable: false, precision: 38, scale: 18),
                        AveragePower = c.Decimal(nullable: false, precision: 38, scale: 18),
                        AveragePressure = c.Decimal(nullable: false, precision: 38, scale: 18),
                        AverageFlow = c.Decimal(nullable: false, precision: 38, scale: 18),
                        MaximumPower = c.Decimal(nullable: false, precision: 38, scale: 18),
                        AnnualCost = c.Decimal(nullable: false, precision: 38, scale: 18),
                        AverageEfficiency = c.Decimal(nullable: false, precision: 38, scale: 18),
                        AveragePercentLoadedFlow = c.Decimal(nullable: false, precision: 38, scale: 18),
                        AveragePercentLoadedPower = c.Decimal(nullable: false, precision: 38, scale: 18),
                        DesignTemperature = c.Decimal(nullable: false, precision: 38, scale: 18),
                        DesignInletPressure = c.Decimal(nullable: false, precision: 38, scale: 18),
                        DesignInletHumidity = c.Decimal(nullable: false, precision: 38, scale: 18),
                        RatedFlowAtSiteConditions = c.Decimal(nullable: false, precision: 38, scale: 18),
                        RatedPowerAtSiteConditions = c.Decimal(nullable: false, precision: 38, scale: 18),
                        RatedEfficiencyAtSiteConditions = c.Decimal(nullable: false, precision: 38, scale: 18),
                        TemperatureUnit = c.String(),
                        DateCreated = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.Id);
            
            // Specification is an int and IsValid a required bit. The system and estimated flow,
            // power and cost columns, the savings and the specific power values are all
            // decimal(38,18). There are no foreign keys, so CreatedBy_ID is not checked.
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
            
            // A summary row keyed by its own Guid, with ProjectId unchecked for lack of a foreign
            // key. Unit names are stored as plain strings in each row rather than as Unit
            // references. LogStartDate, LogEndDate and MaximumDemandTime are required datetime2
            // values, and SampleRate and SamplesCollected are ints.
            CreateTable(
                "dbo.AuditOutputSystemSummary",
                c => new
                    {
                        Id = c.Guid(nullable: false, identity: true),
                        ProjectId = c.Guid(nullable: false),
                        SamplesCollected = c.Int(nullable: false),
                        EnergyRate = c.Decimal(nullable: false, precision: 38, scale: 18),
                        DemandRate = c.Decimal(nullable: false, precision: 38, scale: 18),
                        EnergyAnnualCost = c.Decimal(nullable: false, precision: 38, scale: 18),
                        DemandAnnualCost = c.Decimal(nullable: false, precision: 38, scale: 18),
                        TotalAnnualCost = c.Decimal(nullable: false, precision: 38, scale: 18),
                        TotalAnnualKiloWattHours = c.Decimal(nullable: false, precision: 38, scale: 18),
                        AnnualRunningHours = c.Decimal(nullable: false, precision: 38, scale: 18),
                        AveragePower = c.Decimal(nullable: false, precision: 38, scale: 18),
                        RunningMinimumPower = c.Decimal(nullable: false, precision: 38, scale: 18),
                        AbsoluteMinimumPower = c.Decimal(nullable: false, precision: 38, scale: 18),
                        MaximumPower = c.Decimal(nullable: false, precision: 38, scale: 18),
                        AveragePressure = c.Decimal(nullable: false, precision: 38, scale: 18),
                        RunningMinimumPressure = c.Decimal(nullable: false, precision: 38, scale: 18),
                        AbsoluteMinimumPressure = c.Decimal(nullable: false, precision: 38, scale: 18),
                        MaximumPressure = c.Decimal(nullable: false, precision: 38, scale: 18),
                        AverageFlow = c.Decimal(nullable: false, precision: 38, scale: 18),
                        RunningMinimumFlow = c.Decimal(nullable: false, precision: 38, scale: 18),
                        AbsoluteMinimumFlow = c.Decimal(nullable: false, precision: 38, scale: 18),
                        MaximumFlow = c.Decimal(nullable: false, precision: 38, scale: 18),
                        AverageEfficiency = c.Decimal(nullable: false, precision: 38, scale: 18),
                        LogStartDate = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        LogEndDate = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        SampleRate = c.Int(nullable: false),
                        MaximumDemand = c.Decimal(nullable: false, precision: 38, scale: 18),
                        MaximumDemandTime = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        PercentRunTime = c.Decimal(nullable: false, precision: 38, scale: 18),
                        PowerUnit = c.String(),
                        PressureUnit = c.String(),
                        FlowUnit = c.String(),
                        MonetaryUnit = c.String(),
                        DistanceUnit = c.String(),
                        TemperatureUnit = c.String(),
                        DateCreated = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.Id);
            
            // Explicit int ids. Name is required with at most 100 characters. IsCentrifugal and
            // IsReciprocating are separate bits, and nothing prevents both from being set.
            // CompressorControlTypeCompressorType links these types to control types.
            CreateTable(
                "dbo.CompressorType",
                c => new
                    {
                        Id = c.Int(nullable: false),
                        Name = c.String(nullable: false, maxLength: 100),
                        IsCentrifugal = c.Boolean(nullable: false),
                        IsReciprocating = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
            // Explicit int ids and three separate bits, with no constraint keeping the bits
            // exclusive. Linked many-to-many to CompressorType through
            // CompressorControlTypeCompressorType, which cascades from both sides.
            CreateTable(
                "dbo.CompressorControlType",
                c => new
                    {
                        Id = c.Int(nullable: false),
                        Name = c.String(),
                        IsLoadUnloadOrStep = c.Boolean(nullable: false),
                        IsVariableSpeedDrive = c.Boolean(nullable: false),
                        IsOnOff = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
            // Pairs an int Elevation with a decimal Pressure under explicit int ids. Elevation is
            // neither unique nor indexed, so a lookup by elevation scans the table and may match
            // several rows.
            CreateTable(
                "dbo.LookupElevationPressure",
                c => new
                    {
                        Id = c.Int(nullable: false),
                        Elevation = c.Int(nullable: false),
                        Pressure = c.Decimal(nullable: false, precision: 38, scale: 18),
                    })
                .PrimaryKey(t => t.Id);
            
            // Same shape as LookupElevationPressure: explicit ids, with an int Temperature column
            // that is neither unique nor indexed and a decimal Pressure.
            CreateTable(
                "dbo.LookupVaporPressure",
                c => new
                    {
                        Id = c.Int(nullable: false),
                        Temperature = c.Int(nullable: false),
                        Pressure = c.Decimal(nullable: false, precision: 38, scale: 18),
                    })
                .PrimaryKey(t => t.Id);
            
            // Guid ids supplied by the caller, plus a name. The compressor tables store
            // Manufacturer as a string column, not as a key to this table.
            CreateTable(
                "dbo.Manufacturer",
                c => new
                    {
                        Id = c.Guid(nullable: false),
                        Name = c.String(),
                    })
                .PrimaryKey(t => t.Id);
            
            // Section rows under a ReportTemplate, with explicit int ids and a key that does not
            // cascade, so a template cannot be deleted while it still has sections.
            CreateTable(
                "dbo.ReportSectionConfiguration",
                c => new
                    {
                        Id = c.Int(nullable: false),
                        Name = c.String(),
                        ReportTemplateId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.ReportTemplate", t => t.ReportTemplateId)
                .Index(t => t.ReportTemplateId);
            
            // No foreign keys, so ObjectId is not checked against any table. Nothing in the schema
            // removes a row once ExpiresOn has passed.
            CreateTable(
                "dbo.UserToken",
                c => new
                    {
                        Id = c.Guid(nullable: false, identity: true),
                        ObjectId = c.Guid(nullable: false),
                        ExpiresOn = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        DateCreated = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.Id);
            
            // A self-join on Customer. The key (CustomerId, LinkedCustomerId) allows each ordered
            // pair only once, so A to B and B to A are two separate rows. Neither key cascades, so
            // a customer on either side cannot be deleted until its link rows are. Nothing stops a
            // customer from linking to itself.
            CreateTable(
                "dbo.LinkedCustomer",
                c => new
                    {
                        CustomerId = c.Guid(nullable: false),
                        LinkedCustomerId = c.Guid(nullable: false),
                    })
                .PrimaryKey(t => new { t.CustomerId, t.LinkedCustomerId })
                .ForeignKey("dbo.Customer", t => t.LinkedCustomerId)
                .ForeignKey("dbo.Customer", t => t.CustomerId)
                .Index(t => t.LinkedCustomerId)
                .Index(t => t.CustomerId);
            
            // Join table between Utility and Location whose key is the pair, so a utility links to
            // a location at most once. Both keys cascade, so deleting either side removes its
            // links. Because Location cascades from Region, deleting a region removes them too.
            CreateTable(
                "dbo.UtilityLocation",
                c => new
                    {
                        Utility_Id = c.Guid(nullable: false),
                        Location_Id = c.Guid(nullable: false),
                    })
                .PrimaryKey(t => new { t.Utility_Id, t.Location_Id })
                .ForeignKey("dbo.Location", t => t.Location_Id, cascadeDelete: true)
                .ForeignKey("dbo.Utility", t => t.Utility_Id, cascadeDelete: true)
                .Index(t => t.Location_Id)
                .Index(t => t.Utility_Id);
            
            // Join table assigning roles to accounts. The (RoleId, AccountId) key rejects
            // duplicate assignments, and deleting an account or a role removes its rows.
            CreateTable(
                "dbo.AccountRole",
                c => new
                    {
                        RoleId = c.Guid(nullable: false),
                        AccountId = c.Guid(nullable: false),
                    })
                .PrimaryKey(t => new { t.RoleId, t.AccountId })
                .ForeignKey("dbo.Account", t => t.AccountId, cascadeDelete: true)
                .ForeignKey("dbo.Role", t => t.RoleId, cascadeDelete: true)
                .Index(t => t.AccountId)
                .Index(t => t.RoleId);
            
            // Join table with one row per pairing of control type and compressor type. The row is
            // removed when either side is deleted, because both keys cascade.
            CreateTable(
                "dbo.CompressorControlTypeCompressorType",
                c => new
                    {
                        CompressorControlType_Id = c.Int(nullable: false),
                        CompressorType_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.CompressorControlType_Id, t.CompressorType_Id })
                .ForeignKey("dbo.CompressorType", t => t.CompressorType_Id, cascadeDelete: true)
                .ForeignKey("dbo.CompressorControlType", t => t.CompressorControlType_Id, cascadeDelete: true)
                .Index(t => t.CompressorType_Id)
                .Index(t => t.CompressorControlType_Id);
            
            // ProjectId is the primary key but not a foreign key, so a header can outlive its
            // Project, and nothing checks that the project exists.
            CreateTable(
                "dbo.ProjectHeader",
                c => new
                    {
                        ProjectId = c.Guid(nullable: false),
                        ProjectName = c.String(),
                        ProjectOwnerName = c.String(),
                        DateModified = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.ProjectId);
            
            // Pairs an original project id with a copied project id. The pair is the key, so one
            // original may map to many copies. Neither column is checked against Project, so rows
            // survive project deletion.
            CreateTable(
                "dbo.SharedProjectMapping",
                c => new
                    {
                        OriginalProjectId = c.Guid(nullable: false),
                        CopiedProjectId = c.Guid(nullable: false),
                    })
                .PrimaryKey(t => new { t.OriginalProjectId, t.CopiedProjectId });
            
            // Key (UserProfileId, RoleId) with no foreign keys. Neither value is checked, and
            // deleting a UserProfile or Role leaves these rows in place.
            CreateTable(
                "dbo.UserRole",
                c => new
                    {
                        UserProfileId = c.Guid(nullable: false),
                        RoleId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.UserProfileId, t.RoleId });
            
            // One row per project and user it is shared with, so sharing the same project with the
            // same user a second time violates the key. Rows are deleted with the project, and
            // SharedToUserId is not checked against any user table.
            CreateTable(
                "dbo.SharedProject",
                c => new
                    {
                        ProjectId = c.Guid(nullable: false),
                        SharedToUserId = c.Guid(nullable: false),
                        CreatedDate = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => new { t.ProjectId, t.SharedToUserId })
                .ForeignKey("dbo.Project", t => t.ProjectId, cascadeDelete: true)
                .Index(t => t.ProjectId);
            
            // ProjectId alone is the key, so a project has at most one lock at a time, and a
            // second insert for a locked project fails on the key. The lock is deleted with its
            // project, and UserId is not checked.
            CreateTable(
                "dbo.ProjectLock",
                c => new
                    {
                        ProjectId = c.Guid(nullable: false),
                        UserId = c.Guid(nullable: false),
                        CreatedDate = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.ProjectId)
                .ForeignKey("dbo.Project", t => t.ProjectId, cascadeDelete: true)
                .Index(t => t.ProjectId);
        }
    }
}
