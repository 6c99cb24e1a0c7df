/*
 * Builds and tears down the database schema for the InitialSchema migration with Entity Framework
 * 6 migration operations. CreateSerialTables declares sixteen tables with their columns, primary
 * keys, thirteen foreign keys and thirteen single-column indexes. DropSerialTables undoes that
 * work by removing the same foreign keys, then the same indexes, then all sixteen tables in the
 * reverse of their creation order. Both methods are private, so only code inside InitialSchema can
 * call them, and each call records operations on the migration instance rather than running SQL at
 * that moment.
 */
namespace Belranor.AirSuite.Repository.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class InitialSchema : DbMigration
    {
        /// <summary>
        /// Every decimal column here is decimal(38,18): 38 digits in all with 18 after the point,
        /// leaving 20 before it, so magnitudes up to just under 10^20 fit. Every date column is
        /// datetime2(7), with 100-nanosecond resolution. String columns given no maxLength become
        /// nvarchar(max), and columns given no nullable argument accept NULL, so State,
        /// PackageState and similar text columns may be absent.
        /// </summary>
        private void CreateSerialTables()
        {
            // AirSuiteLogs is the only table whose Id is not marked identity, so no database
            // default fills it and each insert must carry its own Guid. Each row must point at an
            // existing Serials row; with cascadeDelete false, deleting a serial that still has log
            // rows fails instead of removing the logs.
            CreateTable(
                "dbo.AirSuiteLogs",
                c => new
                    {
                        Id = c.Guid(nullable: false),
                        SerialId = c.Guid(nullable: false),
                        PackageHr = c.Decimal(nullable: false, precision: 38, scale: 18),
                        TotalPowerCapacity = c.Decimal(nullable: false, precision: 38, scale: 18),
                        PackagePower = c.Decimal(nullable: false, precision: 38, scale: 18),
                        PackagePressure = c.Decimal(nullable: false, precision: 38, scale: 18),
                        IsPressureRegulated = c.Boolean(nullable: false),
                        PackageMaxPackagePressure = c.Decimal(nullable: false, precision: 38, scale: 18),
                        PackageMinPackagePressure = c.Decimal(nullable: false, precision: 38, scale: 18),
                        DPDifferentialSwitch = c.Int(nullable: false),
                        PackageState = c.String(),
                        TimeStamp = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Serials", t => t.SerialId, cascadeDelete: false)
                .Index(t => t.SerialId);
            
            // For Guid keys marked identity, EF6's SQL Server generator emits a newsequentialid()
            // default, so the database supplies Id when an insert omits it. SerialId and
            // RecordPeriodId are required but have no foreign key or index, so the database does
            // not check them against Serials or RecordPeriods. Name, Code and Unit are required
            // and capped at 150 characters.
            CreateTable(
                "dbo.PackageConfigurations",
                c => new
                    {
                        Id = c.Guid(nullable: false, identity: true),
                        SerialId = c.Guid(nullable: false),
                        RecordPeriodId = c.Guid(nullable: false),
                        Model = c.String(maxLength: 100),
                        Description = c.String(maxLength: 150),
                        Name = c.String(nullable: false, maxLength: 150),
                        Code = c.String(nullable: false, maxLength: 150),
                        Notes = c.String(),
                        ControllerType = c.Int(nullable: false),
                        IsPressureRegulated = c.Boolean(nullable: false),
                        PackageState = c.String(),
                        DPDifferentialSwitch = c.Int(nullable: false),
                        RatedPower = c.Decimal(nullable: false, precision: 38, scale: 18),
                        RatedPressure = c.Decimal(nullable: false, precision: 38, scale: 18),
                        IsVariableSpeed = c.Boolean(nullable: false),
                        Unit = c.String(nullable: false, maxLength: 150),
                        Capacity = c.Decimal(nullable: false, precision: 38, scale: 18),
                        IsEnabled = c.Boolean(nullable: false),
                        IsOnline = c.Boolean(nullable: false),
                        MaxPressure = c.Decimal(nullable: false, precision: 38, scale: 18),
                        MinPressure = c.Decimal(nullable: false, precision: 38, scale: 18),
                        TargetPressure = c.Decimal(nullable: false, precision: 38, scale: 18),
                        StageCount = c.Int(nullable: false),
                        CreatedBy = c.Guid(nullable: false),
                        ModifiedBy = c.Guid(nullable: false),
                        IsLoaded = c.Boolean(nullable: false),
                        IsRunning = c.Boolean(nullable: false),
                        HasAlarm = c.Boolean(nullable: false),
                        HasWarning = c.Boolean(nullable: false),
                        IsMonitored = c.Boolean(nullable: false),
                        IsDeleted = c.Boolean(nullable: false),
                        CreatedAt = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.Id);
            
            // CreatedBy and ModifiedBy are nullable here, unlike most tables below where both are
            // required, so a threshold row can exist with no recorded author. Name is required but
            // unbounded, making it nvarchar(max), which SQL Server cannot use as an index key
            // column.
            CreateTable(
                "dbo.SerialThresholds",
                c => new
                    {
                        Id = c.Guid(nullable: false, identity: true),
                        SerialId = c.Guid(nullable: false),
                        Name = c.String(nullable: false),
                        MinValue = c.Decimal(nullable: false, precision: 38, scale: 18),
                        MaxValue = c.Decimal(nullable: false, precision: 38, scale: 18),
                        AverageValue = c.Decimal(nullable: false, precision: 38, scale: 18),
                        IsDeleted = c.Boolean(nullable: false),
                        CreatedAt = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        CreatedBy = c.Guid(),
                        ModifiedBy = c.Guid(),
                    })
                .PrimaryKey(t => t.Id);
            
            // DailySummaries, LoadEntries and EnergyAmounts each store a required SerialId with no
            // foreign key or index, so deleting a serial never touches or blocks on them. Date is
            // a full datetime2, so any time part written with it is kept and affects equality
            // matches on Date.
            CreateTable(
                "dbo.DailySummaries",
                c => new
                    {
                        Id = c.Guid(nullable: false, identity: true),
                        SerialId = c.Guid(nullable: false),
                        State = c.String(),
                        TotalPower = c.Decimal(nullable: false, precision: 38, scale: 18),
                        AveragePower = c.Decimal(nullable: false, precision: 38, scale: 18),
                        AveragePressure = c.Decimal(nullable: false, precision: 38, scale: 18),
                        RunHours = c.Decimal(nullable: false, precision: 38, scale: 18),
                        Date = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.Id);
            
            // Each load entry carries both SerialId and RecordPeriodId, neither enforced by a
            // foreign key. LoadCount is a non-nullable int, holding values up to 2,147,483,647.
            CreateTable(
                "dbo.LoadEntries",
                c => new
                    {
                        Id = c.Guid(nullable: false, identity: true),
                        SerialId = c.Guid(nullable: false),
                        RecordPeriodId = c.Guid(nullable: false),
                        State = c.String(),
                        Power = c.Decimal(nullable: false, precision: 38, scale: 18),
                        Pressure = c.Decimal(nullable: false, precision: 38, scale: 18),
                        LoadCount = c.Int(nullable: false),
                        TimeStamp = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.Id);
            
            // EnergyAmounts stores TotalCost as its own column, so the database does not derive it
            // from EnergyCost and PowerCost; any relation among the four decimals is kept only by
            // whatever writes the row.
            CreateTable(
                "dbo.EnergyAmounts",
                c => new
                    {
                        Id = c.Guid(nullable: false, identity: true),
                        SerialId = c.Guid(nullable: false),
                        EnergyCost = c.Decimal(nullable: false, precision: 38, scale: 18),
                        PowerCost = c.Decimal(nullable: false, precision: 38, scale: 18),
                        TotalCost = c.Decimal(nullable: false, precision: 38, scale: 18),
                        Savings = c.Decimal(nullable: false, precision: 38, scale: 18),
                        Date = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.Id);
            
            // RecordPeriods is one of four tables whose SerialId is enforced by a foreign key to
            // Serials, with no cascade, so a serial that still has record periods cannot be
            // deleted. LoadEntries and PackageConfigurations carry a RecordPeriodId but no foreign
            // key to this table. MinDate and MaxDate are both required.
            CreateTable(
                "dbo.RecordPeriods",
                c => new
                    {
                        Id = c.Guid(nullable: false, identity: true),
                        MinDate = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        MaxDate = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        SerialId = c.Guid(nullable: false),
                        AverageBlowOff = c.Decimal(nullable: false, precision: 38, scale: 18),
                        AverageRunTime = c.Decimal(nullable: false, precision: 38, scale: 18),
                        IdleTime = c.Decimal(nullable: false, precision: 38, scale: 18),
                        IsActive = c.Boolean(nullable: false),
                        IsComplete = c.Boolean(nullable: false),
                        AlarmCount = c.Int(nullable: false),
                        MaxPower = c.Decimal(nullable: false, precision: 38, scale: 18),
                        MinPower = c.Decimal(nullable: false, precision: 38, scale: 18),
                        MaxPressure = c.Decimal(nullable: false, precision: 38, scale: 18),
                        MinPressure = c.Decimal(nullable: false, precision: 38, scale: 18),
                        TotalLoadPower = c.Decimal(nullable: false, precision: 38, scale: 18),
                        TotalLoadCount = c.Int(nullable: false),
                        State = c.String(),
                        RecordPeriodEvent = c.Int(nullable: false),
                        CreatedBy = c.Guid(nullable: false),
                        ModifiedBy = c.Guid(nullable: false),
                        IsDeleted = c.Boolean(nullable: false),
                        CreatedAt = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Serials", t => t.SerialId, cascadeDelete: false)
                .Index(t => t.SerialId);
            
            // Serials is the principal of four foreign keys, from AirSuiteLogs, RecordPeriods,
            // SerialsAlarms and PendingNonLimitEmails, all without cascade delete, so deleting a
            // serial is rejected while any of those rows still reference it. Name is required and
            // has no unique index, so two serials may share a name.
            CreateTable(
                "dbo.Serials",
                c => new
                    {
                        Id = c.Guid(nullable: false, identity: true),
                        TimeZoneOffSet = c.Int(nullable: false),
                        Name = c.String(nullable: false, maxLength: 150),
                        UtcOffset = c.Int(nullable: false),
                        SerialState = c.String(),
                        CreatedBy = c.Guid(nullable: false),
                        ModifiedBy = c.Guid(nullable: false),
                        IsDeleted = c.Boolean(nullable: false),
                        CreatedAt = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.Id);
            
            // SerialsAlarms rows belong to a serial and are in turn the principal for
            // EmailRecipients, LimitRangeEffecteds and PendingNonLimitEmails, so removing an alarm
            // first needs those dependent rows gone. Type is decimal(38,18), the same type
            // PendingNonLimitEmails.AlarmType uses. Code is required, capped at 150 characters and
            // not unique.
            CreateTable(
                "dbo.SerialsAlarms",
                c => new
                    {
                        Id = c.Guid(nullable: false, identity: true),
                        Code = c.String(nullable: false, maxLength: 150),
                        SerialId = c.Guid(nullable: false),
                        Severity = c.String(),
                        Category = c.String(),
                        Name = c.String(maxLength: 150),
                        Description = c.String(maxLength: 150),
                        Type = c.Decimal(nullable: false, precision: 38, scale: 18),
                        Value = c.Decimal(nullable: false, precision: 38, scale: 18),
                        IsActive = c.Boolean(nullable: false),
                        IsUnloadDrivenAlarm = c.Boolean(nullable: false),
                        IsLoadDrivenAlarm = c.Boolean(nullable: false),
                        IsIgnore = c.Boolean(nullable: false),
                        SendAlert = c.Boolean(nullable: false),
                        SendEmail = c.Boolean(nullable: false),
                        CreatedBy = c.Guid(nullable: false),
                        ModifiedBy = c.Guid(nullable: false),
                        IsDeleted = c.Boolean(nullable: false),
                        CreatedAt = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Serials", t => t.SerialId, cascadeDelete: false)
                .Index(t => t.SerialId);
            
            // Each EmailRecipients row pairs one Recipients row with one SerialsAlarms row, both
            // enforced and indexed. No unique constraint covers the pair, so the same recipient
            // can be linked to the same alarm more than once.
            CreateTable(
                "dbo.EmailRecipients",
                c => new
                    {
                        Id = c.Guid(nullable: false, identity: true),
                        RecipientId = c.Guid(nullable: false),
                        SerialsAlarmId = c.Guid(nullable: false),
                        CreatedBy = c.Guid(nullable: false),
                        ModifiedBy = c.Guid(nullable: false),
                        IsDeleted = c.Boolean(nullable: false),
                        CreatedAt = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Recipients", t => t.RecipientId, cascadeDelete: false)
                .ForeignKey("dbo.SerialsAlarms", t => t.SerialsAlarmId, cascadeDelete: false)
                .Index(t => t.RecipientId)
                .Index(t => t.SerialsAlarmId);
            
            // Recipients carries a SerialId with no foreign key, while EmailRecipients,
            // PendingLimitEmails and PendingNonLimitEmails all reference this table without
            // cascade. Email is required and capped at 150 characters with no unique index; Key is
            // nullable nvarchar(max).
            CreateTable(
                "dbo.Recipients",
                c => new
                    {
                        Id = c.Guid(nullable: false, identity: true),
                        FirstName = c.String(nullable: false, maxLength: 150),
                        SerialId = c.Guid(nullable: false),
                        LastName = c.String(nullable: false, maxLength: 150),
                        IsBlocked = c.Boolean(nullable: false),
                        Email = c.String(nullable: false, maxLength: 150),
                        Role = c.String(nullable: false, maxLength: 150),
                        Key = c.String(),
                        RestrictedType = c.Int(nullable: false),
                        CreatedBy = c.Guid(nullable: false),
                        ModifiedBy = c.Guid(nullable: false),
                        IsDeleted = c.Boolean(nullable: false),
                        CreatedAt = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.Id);
            
            // PendingEmails is the principal for PendingLimitEmails and PendingNonLimitEmails.
            // AlarmId and RecordPeriodId are optional Guids with no foreign key, so either may be
            // NULL. Subject is required and limited to 150 characters while To and Body are
            // nullable nvarchar(max). StateChangedOn is required, so every row holds a timestamp
            // from its first insert.
            CreateTable(
                "dbo.PendingEmails",
                c => new
                    {
                        Id = c.Guid(nullable: false, identity: true),
                        Subject = c.String(nullable: false, maxLength: 150),
                        Body = c.String(),
                        To = c.String(),
                        AlarmId = c.Guid(),
                        RecordPeriodId = c.Guid(),
                        SerialId = c.Guid(nullable: false),
                        EmailState = c.String(),
                        StateChangedOn = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        CreatedBy = c.Guid(nullable: false),
                        ModifiedBy = c.Guid(nullable: false),
                        IsDeleted = c.Boolean(nullable: false),
                        CreatedAt = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.Id);
            
            // PendingLimitEmails ties a PendingEmails row to a LimitRangeEffecteds row and a
            // Recipients row, each through a required, indexed foreign key, so every row must name
            // all three parents; its SerialId has neither a foreign key nor an index.
            CreateTable(
                "dbo.PendingLimitEmails",
                c => new
                    {
                        Id = c.Guid(nullable: false, identity: true),
                        LimitRangeEffectedId = c.Guid(nullable: false),
                        SerialId = c.Guid(nullable: false),
                        PendingEmailId = c.Guid(nullable: false),
                        RecipientId = c.Guid(nullable: false),
                        CreatedBy = c.Guid(nullable: false),
                        ModifiedBy = c.Guid(nullable: false),
                        IsDeleted = c.Boolean(nullable: false),
                        CreatedAt = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.LimitRangeEffecteds", t => t.LimitRangeEffectedId, cascadeDelete: false)
                .ForeignKey("dbo.PendingEmails", t => t.PendingEmailId, cascadeDelete: false)
                .ForeignKey("dbo.Recipients", t => t.RecipientId, cascadeDelete: false)
                .Index(t => t.LimitRangeEffectedId)
                .Index(t => t.PendingEmailId)
                .Index(t => t.RecipientId);
            
            // Each LimitRangeEffecteds row depends on one SerialsAlarms row and is referenced by
            // PendingLimitEmails. EmailSentOnMinDate and EmailSentOnMaxDate are non-nullable, so
            // both hold a date even while HasEmailBeenSentForMin or HasEmailBeenSentForMax is
            // false; NULL cannot mark a date as unset.
            CreateTable(
                "dbo.LimitRangeEffecteds",
                c => new
                    {
                        Id = c.Guid(nullable: false, identity: true),
                        SerialsAlarmId = c.Guid(nullable: false),
                        MaxValue = c.Decimal(nullable: false, precision: 38, scale: 18),
                        MinValue = c.Decimal(nullable: false, precision: 38, scale: 18),
                        HasMetMinLimit = c.Boolean(nullable: false),
                        HasMetMaxLimit = c.Boolean(nullable: false),
                        HasEmailBeenSentForMax = c.Boolean(nullable: false),
                        HasEmailBeenSentForMin = c.Boolean(nullable: false),
                        EmailSentOnMinDate = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        EmailSentOnMaxDate = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        CreatedBy = c.Guid(nullable: false),
                        ModifiedBy = c.Guid(nullable: false),
                        IsDeleted = c.Boolean(nullable: false),
                        CreatedAt = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.SerialsAlarms", t => t.SerialsAlarmId, cascadeDelete: false)
                .Index(t => t.SerialsAlarmId);
            
            // The required Discriminator column, capped at 128 characters, matches the column EF6
            // adds for table-per-hierarchy mapping. SerialsAlarmId is the only nullable foreign
            // key in this schema, and its ForeignKey call passes no cascadeDelete argument, which
            // EF6 defaults to false. AlarmCode and AlarmDescription are required, so a row keeps
            // alarm text even when SerialsAlarmId is NULL; AlarmDescription allows 250 characters.
            CreateTable(
                "dbo.PendingNonLimitEmails",
                c => new
                    {
                        Id = c.Guid(nullable: false, identity: true),
                        Discriminator = c.String(nullable: false, maxLength: 128),
                        SerialsAlarmId = c.Guid(),
                        PendingEmailId = c.Guid(nullable: false),
                        AlarmCode = c.String(nullable: false, maxLength: 150),
                        AlarmType = c.Decimal(nullable: false, precision: 38, scale: 18),
                        AlarmDescription = c.String(nullable: false, maxLength: 250),
                        RecipientId = c.Guid(nullable: false),
                        SerialId = c.Guid(nullable: false),
                        EmailSentOn = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        Status = c.Boolean(nullable: false),
                        BlackListTo = c.String(),
                        IsDeleted = c.Boolean(nullable: false),
                        CreatedBy = c.Guid(),
                        ModifiedBy = c.Guid(),
                        RecordPeriodId = c.Guid(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.PendingEmails", t => t.PendingEmailId, cascadeDelete: false)
                .ForeignKey("dbo.Recipients", t => t.RecipientId, cascadeDelete: false)
                .ForeignKey("dbo.Serials", t => t.SerialId, cascadeDelete: false)
                .ForeignKey("dbo.SerialsAlarms", t => t.SerialsAlarmId)
                .Index(t => t.PendingEmailId)
                .Index(t => t.RecipientId)
                .Index(t => t.SerialId)
                .Index(t => t.SerialsAlarmId);
            
            // Password is capped at 150 characters while PasswordSalt is nvarchar(max). Username
            // is optional with no unique index, and no table in this schema references Users by
            // foreign key, so CreatedBy and ModifiedBy Guids elsewhere are not checked against it.
            CreateTable(
                "dbo.Users",
                c => new
                    {
                        Id = c.Guid(nullable: false, identity: true),
                        Name = c.String(nullable: false, maxLength: 150),
                        NickName = c.String(maxLength: 150),
                        Username = c.String(maxLength: 150),
                        Password = c.String(maxLength: 150),
                        PasswordSalt = c.String(),
                        Location = c.String(),
                        Role = c.String(),
                        IsDeleted = c.Boolean(nullable: false),
                        CreatedBy = c.Guid(nullable: false),
                        ModifiedBy = c.Guid(nullable: false),
                        CreatedAt = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.Id);
            
        }
        
        /// <summary>
        /// Runs in three phases: all thirteen foreign keys, then all thirteen indexes, then all
        /// sixteen tables. SQL Server refuses to drop a table that a foreign key constraint still
        /// points at, so clearing every constraint first lets the tables go in any order.
        /// </summary>
        private void DropSerialTables()
        {
            // EF6 rebuilds the default constraint name from the dependent table, column and
            // principal table, so these three arguments must match the ForeignKey call that
            // created the constraint.
            DropForeignKey("dbo.PendingNonLimitEmails", "SerialsAlarmId", "dbo.SerialsAlarms");
            DropForeignKey("dbo.PendingNonLimitEmails", "SerialId", "dbo.Serials");
            DropForeignKey("dbo.PendingNonLimitEmails", "RecipientId", "dbo.Recipients");
            DropForeignKey("dbo.PendingNonLimitEmails", "PendingEmailId", "dbo.PendingEmails");
            DropForeignKey("dbo.PendingLimitEmails", "RecipientId", "dbo.Recipients");
            DropForeignKey("dbo.PendingLimitEmails", "PendingEmailId", "dbo.PendingEmails");
            DropForeignKey("dbo.PendingLimitEmails", "LimitRangeEffectedId", "dbo.LimitRangeEffecteds");
            DropForeignKey("dbo.LimitRangeEffecteds", "SerialsAlarmId", "dbo.SerialsAlarms");
            DropForeignKey("dbo.EmailRecipients", "SerialsAlarmId", "dbo.SerialsAlarms");
            DropForeignKey("dbo.EmailRecipients", "RecipientId", "dbo.Recipients");
            // With these three and the one on PendingNonLimitEmails removed, no constraint refers
            // to Serials any more.
            DropForeignKey("dbo.AirSuiteLogs", "SerialId", "dbo.Serials");
            DropForeignKey("dbo.RecordPeriods", "SerialId", "dbo.Serials");
            DropForeignKey("dbo.SerialsAlarms", "SerialId", "dbo.Serials");
            // DropIndex with a column array targets the default name, IX_ followed by the column
            // names, which is the name each unnamed Index call produced.
            DropIndex("dbo.PendingNonLimitEmails", new[] { "SerialsAlarmId" });
            DropIndex("dbo.PendingNonLimitEmails", new[] { "SerialId" });
            DropIndex("dbo.PendingNonLimitEmails", new[] { "RecipientId" });
            DropIndex("dbo.PendingNonLimitEmails", new[] { "PendingEmailId" });
            DropIndex("dbo.PendingLimitEmails", new[] { "RecipientId" });
            DropIndex("dbo.PendingLimitEmails", new[] { "PendingEmailId" });
            DropIndex("dbo.PendingLimitEmails", new[] { "LimitRangeEffectedId" });
            DropIndex("dbo.LimitRangeEffecteds", new[] { "SerialsAlarmId" });
            DropIndex("dbo.EmailRecipients", new[] { "SerialsAlarmId" });
            DropIndex("dbo.EmailRecipients", new[] { "RecipientId" });
            DropIndex("dbo.SerialsAlarms", new[] { "SerialId" });
            DropIndex("dbo.RecordPeriods", new[] { "SerialId" });
            DropIndex("dbo.AirSuiteLogs", new[] { "SerialId" });
            // Tables go in the exact reverse of their creation order.
            DropTable("dbo.Users");
            DropTable("dbo.PendingNonLimitEmails");
            DropTable("dbo.LimitRangeEffecteds");
            DropTable("dbo.PendingLimitEmails");
            DropTable("dbo.PendingEmails");
            // Recipients is dropped before EmailRecipients, which referenced it; that works only
            // because the foreign keys are already gone.
            DropTable("dbo.Recipients");
            DropTable("dbo.EmailRecipients");
            DropTable("dbo.SerialsAlarms");
            // Serials is dropped before AirSuiteLogs and RecordPeriods, which referenced it;
            // moving any DropTable above the DropForeignKey calls would make SQL Server reject it.
            DropTable("dbo.Serials");
            DropTable("dbo.RecordPeriods");
            DropTable("dbo.EnergyAmounts");
            DropTable("dbo.LoadEntries");
            DropTable("dbo.DailySummaries");
            DropTable("dbo.SerialThresholds");
            DropTable("dbo.PackageConfigurations");
            // AirSuiteLogs, created first, is dropped last; after this, no table from
            // CreateSerialTables remains.
            DropTable("dbo.AirSuiteLogs");
        }
    }
}
