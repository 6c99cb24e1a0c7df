/*
 * Defines part of an Entity Framework 6 migration that builds the initial SQL Server schema. Up
 * records table, key, foreign key and index operations in a set order. First come those of
 * CreateAirSuiteTables, then the inline subscriber, service point, asset, command, queue, return
 * value, history, parameter and attribute tables, and last those of CreateSerialTables,
 * CreateCarePackageTables and CreateAirDryerTables. Most links among the inline tables point to
 * dbo.S_Subscribers or dbo.D_Commands, and some of them cascade deletes. DropServicePointTables
 * removes the inline tables by dropping all foreign keys first, then all indexes, then all tables.
 */
namespace Belranor.AirSuite.Repository.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public sealed partial class InitialSchema : DbMigration
    {
        /// <summary>
        /// Each call in this method only records an operation on the migration; the migrator turns
        /// the recorded operations into SQL when the migration is applied.
        /// </summary>
        public override void Up()
        {
            // Called before any inline table, so its recorded operations come ahead of all of
            // theirs.
            CreateAirSuiteTables();
            // Every Guid key in this method uses identity: true, which for a Guid column makes SQL
            // Server generate the value through a newsequentialid() default instead of the
            // application supplying it. String columns without maxLength, such as Category, become
            // nvarchar(max). CreateBy is a nullable Guid in this table only.
            CreateTable(
                "dbo.D_AssetClasses",
                c => new
                    {
                        Id = c.Guid(nullable: false, identity: true),
                        Code = c.String(maxLength: 50),
                        Description = c.String(maxLength: 200),
                        Category = c.String(),
                        CreateBy = c.Guid(),
                        CreateDate = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.Id);
            
            // Each service point belongs to one subscriber: SubscriberId is required, indexed and
            // cascading, so deleting a row in dbo.S_Subscribers deletes its service points. The
            // constraint names dbo.S_Subscribers, which is created in the next statement. AssetId
            // is a decimal(38,18) with no foreign key; 38 digits with 18 after the point leaves 20
            // before it. CreateBy here is an int, unlike the Guid CreateBy of the other tables.
            CreateTable(
                "dbo.S_ServicePoints",
                c => new
                    {
                        Id = c.Guid(nullable: false, identity: true),
                        SubscriberId = c.Guid(nullable: false),
                        Code = c.String(maxLength: 100),
                        PreviousCode = c.String(nullable: false, maxLength: 150),
                        FormerCode = c.String(nullable: false, maxLength: 150),
                        Description = c.String(nullable: false, maxLength: 150),
                        ExternalRef = c.String(maxLength: 150),
                        Internal = c.String(),
                        IsActive = c.Boolean(nullable: false),
                        IsAtMenu = c.Boolean(nullable: false),
                        ShowInPortal = c.Boolean(nullable: false),
                        ShowInMenu = c.Boolean(nullable: false),
                        ShowInGrid = c.Boolean(nullable: false),
                        AssetId = c.Decimal(nullable: false, precision: 38, scale: 18),
                        VBW = c.Boolean(nullable: false),
                        IsAutomatic = c.Boolean(nullable: false),
                        CommandDevice = c.Boolean(nullable: false),
                        CreateBy = c.Int(nullable: false),
                        CreateDate = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.S_Subscribers", t => t.SubscriberId, cascadeDelete: true)
                .Index(t => t.SubscriberId);
            
            // Subscriber_Id is a nullable link from a subscriber row to another row of this same
            // table, and a null leaves the row unlinked. The link does not cascade, so a
            // subscriber still named in another row's Subscriber_Id cannot be deleted until that
            // reference is cleared. Required text columns such as Alias and ExternalRef reject
            // null but accept an empty string.
            CreateTable(
                "dbo.S_Subscribers",
                c => new
                    {
                        Id = c.Guid(nullable: false, identity: true),
                        Name = c.String(nullable: false, maxLength: 100),
                        Code = c.String(nullable: false, maxLength: 150),
                        Alias = c.String(nullable: false, maxLength: 150),
                        ExternalRef = c.String(nullable: false, maxLength: 150),
                        Internal = c.String(maxLength: 150),
                        IsActive = c.Boolean(nullable: false),
                        IsDevice = c.Boolean(nullable: false),
                        IsSite = c.Boolean(nullable: false),
                        CreateBy = c.Guid(nullable: false),
                        CreateDate = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        Subscriber_Id = c.Guid(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.S_Subscribers", t => t.Subscriber_Id)
                .Index(t => t.Subscriber_Id);
            
            // Like service points, assets are owned by a subscriber through a required, indexed,
            // cascading SubscriberId. Description, Type, TypeDescription, Family and Baseline are
            // all required decimal(38,18) columns, so every insert must supply a number for each
            // of them.
            CreateTable(
                "dbo.S_Assets",
                c => new
                    {
                        Id = c.Guid(nullable: false, identity: true),
                        SubscriberId = c.Guid(nullable: false),
                        Name = c.String(nullable: false, maxLength: 100),
                        Code = c.String(nullable: false, maxLength: 150),
                        Description = c.Decimal(nullable: false, precision: 38, scale: 18),
                        Type = c.Decimal(nullable: false, precision: 38, scale: 18),
                        TypeDescription = c.Decimal(nullable: false, precision: 38, scale: 18),
                        Family = c.Decimal(nullable: false, precision: 38, scale: 18),
                        Baseline = c.Decimal(nullable: false, precision: 38, scale: 18),
                        IsActive = c.Boolean(nullable: false),
                        CreateBy = c.Guid(nullable: false),
                        CreateDate = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.S_Subscribers", t => t.SubscriberId, cascadeDelete: true)
                .Index(t => t.SubscriberId);
            
            // Command_Id lets a command row point to another row of dbo.D_Commands; it is nullable
            // and does not cascade, so a command referenced this way cannot be deleted while the
            // reference stands.
            CreateTable(
                "dbo.D_Commands",
                c => new
                    {
                        Id = c.Guid(nullable: false, identity: true),
                        Name = c.String(nullable: false, maxLength: 50),
                        Description = c.String(nullable: false, maxLength: 150),
                        Link = c.String(),
                        RunCommand = c.String(),
                        Scheduled = c.Boolean(nullable: false),
                        Internal = c.Boolean(nullable: false),
                        CanBeQueued = c.Boolean(nullable: false),
                        CreateBy = c.Guid(nullable: false),
                        CreateDate = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        Command_Id = c.Guid(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.D_Commands", t => t.Command_Id)
                .Index(t => t.Command_Id);
            
            // Parameters link to dbo.D_Commands through two nullable columns, Command_Id and
            // Command_Id1, each with its own constraint and index, while the required CommandId
            // column has neither. Min and Max are required decimal(38,18) values, so every
            // parameter row carries both bounds.
            CreateTable(
                "dbo.D_CommandParameters",
                c => new
                    {
                        Id = c.Guid(nullable: false, identity: true),
                        CommandId = c.Guid(nullable: false),
                        Type = c.Int(nullable: false),
                        Order = c.Int(nullable: false),
                        DefaultValue = c.String(),
                        Min = c.Decimal(nullable: false, precision: 38, scale: 18),
                        Max = c.Decimal(nullable: false, precision: 38, scale: 18),
                        Optional = c.Boolean(nullable: false),
                        Always = c.Boolean(nullable: false),
                        AtEnd = c.Boolean(nullable: false),
                        IsFile = c.Boolean(nullable: false),
                        ContentType = c.String(),
                        StaticList = c.Boolean(nullable: false),
                        CreateBy = c.Guid(nullable: false),
                        CreateDate = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        Command_Id = c.Guid(),
                        Command_Id1 = c.Guid(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.D_Commands", t => t.Command_Id)
                .ForeignKey("dbo.D_Commands", t => t.Command_Id1)
                .Index(t => t.Command_Id)
                .Index(t => t.Command_Id1);
            
            // Queue entries join to service points and commands only through the nullable
            // ServicePointId_Id and CommandId_Id columns, which carry the constraints and indexes;
            // ServicePointId and CommandId are plain required Guids. All local and Utc time
            // columns are required datetime2, a type that covers the full range of .NET DateTime,
            // including its default value, which the older datetime type cannot store. Since
            // neither link cascades, a service point or command with queue entries cannot be
            // deleted while those entries remain.
            CreateTable(
                "dbo.S_CommandQueue",
                c => new
                    {
                        Id = c.Guid(nullable: false, identity: true),
                        ServicePointId = c.Guid(nullable: false),
                        CommandId = c.Guid(nullable: false),
                        ProcessStatus = c.Guid(nullable: false),
                        UserId = c.Guid(nullable: false),
                        AssetZippedFile = c.String(),
                        ScheduleId = c.Guid(nullable: false),
                        Counter = c.Int(nullable: false),
                        Active = c.Boolean(nullable: false),
                        ErrorMessage = c.Int(nullable: false),
                        ToBeProcd = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        ToBeProcdUtc = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        Started = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        StartedUtc = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        Ended = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        EndedUtc = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        CreateBy = c.Guid(nullable: false),
                        CreateDate = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        ServicePointId_Id = c.Guid(),
                        CommandId_Id = c.Guid(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.S_ServicePoints", t => t.ServicePointId_Id)
                .ForeignKey("dbo.D_Commands", t => t.CommandId_Id)
                .Index(t => t.ServicePointId_Id)
                .Index(t => t.CommandId_Id);
            
            // Return values belong to a command through the required CommandId, which cascades, so
            // deleting a command deletes its return values. QueueId and ServicePointId are
            // optional and do not cascade. A return value may therefore exist without a queue
            // entry, but a queue entry or service point it names cannot be deleted until the row
            // is removed or the link set to null. All three link columns are indexed.
            CreateTable(
                "dbo.S_ReturnValues",
                c => new
                    {
                        Id = c.Guid(nullable: false, identity: true),
                        CommandId = c.Guid(nullable: false),
                        QueueId = c.Guid(),
                        ReturnCode = c.Guid(),
                        Request = c.Decimal(nullable: false, precision: 38, scale: 18),
                        Data = c.Decimal(nullable: false, precision: 38, scale: 18),
                        File = c.Decimal(nullable: false, precision: 38, scale: 18),
                        ServicePointId = c.Guid(),
                        ServicePointCode = c.Decimal(nullable: false, precision: 38, scale: 18),
                        Error = c.Boolean(nullable: false),
                        CreateBy = c.Guid(nullable: false),
                        CreateDate = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.D_Commands", t => t.CommandId, cascadeDelete: true)
                .ForeignKey("dbo.S_CommandQueue", t => t.QueueId)
                .ForeignKey("dbo.S_ServicePoints", t => t.ServicePointId)
                .Index(t => t.CommandId)
                .Index(t => t.QueueId)
                .Index(t => t.ServicePointId);
            
            // Each return code belongs to one command through a required, indexed, cascading
            // CommandId, so deleting the command deletes its codes. Name, Description and
            // CommandName are required decimal(38,18) columns.
            CreateTable(
                "dbo.D_ReturnValuesCodes",
                c => new
                    {
                        Id = c.Guid(nullable: false, identity: true),
                        Name = c.Decimal(nullable: false, precision: 38, scale: 18),
                        Description = c.Decimal(nullable: false, precision: 38, scale: 18),
                        CommandId = c.Guid(nullable: false),
                        CommandName = c.Decimal(nullable: false, precision: 38, scale: 18),
                        CreateBy = c.Guid(nullable: false),
                        CreateDate = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.D_Commands", t => t.CommandId, cascadeDelete: true)
                .Index(t => t.CommandId);
            
            // The tables from here to the end of the inline list have a primary key but no foreign
            // keys and no extra indexes. Their Subscriber, SubscriberId, ServicePointId and UserId
            // values are therefore not checked by any constraint, and no index is created on them
            // here.
            CreateTable(
                "dbo.S_GlobalParameters",
                c => new
                    {
                        Id = c.Guid(nullable: false, identity: true),
                        Subscriber = c.Guid(nullable: false),
                        FileName = c.String(),
                        Value = c.String(),
                        CreateBy = c.Guid(nullable: false),
                        CreateDate = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.Id);
            
            // The key column is HistRecordId instead of Id, so code or later migrations that
            // address this table's key must use that name. Timestamp is free nvarchar(max) text,
            // while TimestampUtc is a required datetime2.
            CreateTable(
                "dbo.S_Histories",
                c => new
                    {
                        HistRecordId = c.Guid(nullable: false, identity: true),
                        ServicePointId = c.Guid(nullable: false),
                        Timestamp = c.String(),
                        Description = c.String(),
                        CommandName = c.String(),
                        EventCode = c.String(),
                        Details = c.String(),
                        MiscInfo = c.String(),
                        TimestampUtc = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        CreateBy = c.Guid(nullable: false),
                        CreateDate = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.HistRecordId);
            
            // Each row holds two moments, the last check and the last successful one, each in
            // local and Utc form. All four are required, so a new row must carry LastSuccessful
            // values even before any check has succeeded.
            CreateTable(
                "dbo.S_LastSeens",
                c => new
                    {
                        Id = c.Guid(nullable: false, identity: true),
                        ServicePointId = c.Guid(nullable: false),
                        LastCheck = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        LastCheckUtc = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        LastSuccessful = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        LastSuccessfulUtc = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        CreateBy = c.Guid(nullable: false),
                        CreateDate = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.Id);
            
            // Key and Value are nullable nvarchar(max), and nothing in this table stops the same
            // Key from appearing twice for one SubscriberId.
            CreateTable(
                "dbo.S_SubscriberParameters",
                c => new
                    {
                        Id = c.Guid(nullable: false, identity: true),
                        SubscriberId = c.Guid(nullable: false),
                        Key = c.String(),
                        Value = c.String(),
                        CreateBy = c.Guid(nullable: false),
                        CreateDate = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.Id);
            
            // Value is a required decimal(38,18), so each preference is stored as a number and a
            // row cannot leave it empty.
            CreateTable(
                "dbo.S_UserPreferences",
                c => new
                    {
                        Id = c.Guid(nullable: false, identity: true),
                        UserId = c.Guid(nullable: false),
                        Name = c.String(),
                        Value = c.Decimal(nullable: false, precision: 38, scale: 18),
                        CreateBy = c.Guid(nullable: false),
                        CreateDate = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.Id);
            
            // Each attribute row has separate value columns (StringValue, IntegerValue,
            // NumberValue, BoolValue, DateTimeValue) next to ValueType. All of them except
            // BoolValue are required decimal(38,18), so every row must supply a number in each
            // one, whatever ValueType holds.
            CreateTable(
                "dbo.SD_ServicePointAttributes",
                c => new
                    {
                        Id = c.Guid(nullable: false, identity: true),
                        SubscriberId = c.Guid(nullable: false),
                        ServicePointId = c.Guid(nullable: false),
                        FileId = c.Decimal(nullable: false, precision: 38, scale: 18),
                        AttributeId = c.Decimal(nullable: false, precision: 38, scale: 18),
                        AttributeName = c.Decimal(nullable: false, precision: 38, scale: 18),
                        Label = c.Decimal(nullable: false, precision: 38, scale: 18),
                        Hide = c.Boolean(nullable: false),
                        ProcessId = c.Decimal(nullable: false, precision: 38, scale: 18),
                        ValueType = c.Decimal(nullable: false, precision: 38, scale: 18),
                        StringValue = c.Decimal(nullable: false, precision: 38, scale: 18),
                        IntegerValue = c.Decimal(nullable: false, precision: 38, scale: 18),
                        NumberValue = c.Decimal(nullable: false, precision: 38, scale: 18),
                        BoolValue = c.Boolean(nullable: false),
                        DateTimeValue = c.Decimal(nullable: false, precision: 38, scale: 18),
                        EngUnits = c.Decimal(nullable: false, precision: 38, scale: 18),
                        Ready = c.Boolean(nullable: false),
                        CreateBy = c.Guid(nullable: false),
                        CreateDate = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.Id);
            
            // These run after every inline table above has been recorded, so their operations come
            // last in the migration.
            CreateSerialTables();
            CreateCarePackageTables();
            CreateAirDryerTables();
        }
        
        /// <summary>
        /// Reverses only the inline part of Up; tables recorded by CreateAirSuiteTables,
        /// CreateSerialTables, CreateCarePackageTables and CreateAirDryerTables are not touched
        /// here. The steps are grouped as all foreign keys, then all indexes, then all tables.
        /// </summary>
        private void DropServicePointTables()
        {
            // Foreign keys go first because SQL Server refuses to drop a table that another
            // table's constraint still references. Each call gives the dependent table, its column
            // and the principal table, matching one ForeignKey call in Up, and EF derives the
            // constraint name from these. The twelve calls cover all twelve links created inline.
            DropForeignKey("dbo.S_Subscribers", "Subscriber_Id", "dbo.S_Subscribers");
            DropForeignKey("dbo.S_Assets", "SubscriberId", "dbo.S_Subscribers");
            DropForeignKey("dbo.S_ServicePoints", "SubscriberId", "dbo.S_Subscribers");
            DropForeignKey("dbo.S_ReturnValues", "ServicePointId", "dbo.S_ServicePoints");
            DropForeignKey("dbo.S_ReturnValues", "QueueId", "dbo.S_CommandQueue");
            DropForeignKey("dbo.S_ReturnValues", "CommandId", "dbo.D_Commands");
            DropForeignKey("dbo.D_ReturnValuesCodes", "CommandId", "dbo.D_Commands");
            DropForeignKey("dbo.S_CommandQueue", "CommandId_Id", "dbo.D_Commands");
            DropForeignKey("dbo.S_CommandQueue", "ServicePointId_Id", "dbo.S_ServicePoints");
            DropForeignKey("dbo.D_CommandParameters", "Command_Id1", "dbo.D_Commands");
            DropForeignKey("dbo.D_CommandParameters", "Command_Id", "dbo.D_Commands");
            DropForeignKey("dbo.D_Commands", "Command_Id", "dbo.D_Commands");
            // Each index is identified by its table and column list, from which EF builds the same
            // default name that the matching Index call in Up produced. The twelve calls match the
            // twelve indexes created inline in Up.
            DropIndex("dbo.D_ReturnValuesCodes", new[] { "CommandId" });
            DropIndex("dbo.S_ReturnValues", new[] { "ServicePointId" });
            DropIndex("dbo.S_ReturnValues", new[] { "QueueId" });
            DropIndex("dbo.S_ReturnValues", new[] { "CommandId" });
            DropIndex("dbo.S_CommandQueue", new[] { "CommandId_Id" });
            DropIndex("dbo.S_CommandQueue", new[] { "ServicePointId_Id" });
            DropIndex("dbo.D_CommandParameters", new[] { "Command_Id1" });
            DropIndex("dbo.D_CommandParameters", new[] { "Command_Id" });
            DropIndex("dbo.D_Commands", new[] { "Command_Id" });
            DropIndex("dbo.S_Assets", new[] { "SubscriberId" });
            DropIndex("dbo.S_Subscribers", new[] { "Subscriber_Id" });
            DropIndex("dbo.S_ServicePoints", new[] { "SubscriberId" });
            // All fifteen tables created inline in Up are dropped here. Their order does not
            // matter, because none of the inline foreign keys remain.
            DropTable("dbo.SD_ServicePointAttributes");
            DropTable("dbo.S_UserPreferences");
            DropTable("dbo.S_SubscriberParameters");
            DropTable("dbo.S_LastSeens");
            DropTable("dbo.S_Histories");
            DropTable("dbo.S_GlobalParameters");
            DropTable("dbo.D_ReturnValuesCodes");
            DropTable("dbo.S_ReturnValues");
            DropTable("dbo.S_CommandQueue");
            DropTable("dbo.D_CommandParameters");
            DropTable("dbo.D_Commands");
            DropTable("dbo.S_Assets");
            DropTable("dbo.S_Subscribers");
            DropTable("dbo.S_ServicePoints");
            DropTable("dbo.D_AssetClasses");
        }
    }
}
