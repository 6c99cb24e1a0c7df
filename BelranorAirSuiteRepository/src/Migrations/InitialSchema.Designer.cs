namespace Belranor.AirSuite.Repository.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Builders;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Data.Entity.Migrations.Model;

    public sealed partial class InitialSchema : DbMigration, IMigrationMetadata
    {
        private sealed partial class ColumnDefinitions
        {
            internal ColumnTuple25<ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel> CreateLedgerColumns(ColumnBuilder c)
            {
                return new ColumnTuple25<ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel>(
                    c.Guid(nullable: false),
                    c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    c.Decimal(nullable: false, precision: 38, scale: 18),
                    c.Decimal(nullable: false, precision: 38, scale: 18),
                    c.Decimal(nullable: false, precision: 38, scale: 18),
                    c.Decimal(nullable: false, precision: 38, scale: 18),
                    c.Decimal(nullable: false, precision: 38, scale: 18),
                    c.Decimal(nullable: false, precision: 38, scale: 18),
                    c.Decimal(nullable: false, precision: 38, scale: 18),
                    c.Decimal(nullable: false, precision: 38, scale: 18),
                    c.Decimal(nullable: false, precision: 38, scale: 18),
                    c.Decimal(nullable: false, precision: 38, scale: 18),
                    c.Decimal(nullable: false, precision: 38, scale: 18),
                    c.Int(nullable: false),
                    c.Decimal(nullable: false, precision: 38, scale: 18),
                    c.Decimal(nullable: false, precision: 38, scale: 18),
                    c.Decimal(nullable: false, precision: 38, scale: 18),
                    c.Decimal(nullable: false, precision: 38, scale: 18),
                    c.Decimal(nullable: false, precision: 38, scale: 18),
                    c.Boolean(nullable: false),
                    c.Guid(),
                    c.Guid(),
                    c.Guid(),
                    c.Guid(),
                    c.Guid());
            }

            internal ColumnTupleAudit8<ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel> CreateAuditColumns(ColumnBuilder c)
            {
                return new ColumnTupleAudit8<ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel>(
                    c.Guid(nullable: false, identity: true),
                    c.Guid(nullable: false),
                    c.String(nullable: false),
                    c.Decimal(nullable: false, precision: 38, scale: 18),
                    c.Decimal(nullable: false, precision: 38, scale: 18),
                    c.Decimal(nullable: false, precision: 38, scale: 18),
                    c.Boolean(nullable: false),
                    c.DateTime(nullable: false, precision: 7, storeType: "datetime2"));
            }

            internal ColumnTuple5<ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel> CreateKeyedNameColumns(ColumnBuilder c)
            {
                return new ColumnTuple5<ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel>(
                    c.Guid(nullable: false, identity: true),
                    c.Guid(nullable: false),
                    c.String(nullable: false, maxLength: 150),
                    c.String(nullable: false),
                    c.DateTime(nullable: false, precision: 7, storeType: "datetime2"));
            }

            internal ColumnTuple13<ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel> CreateDetailColumns(ColumnBuilder c)
            {
                return new ColumnTuple13<ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel>(
                    c.Guid(nullable: false, identity: true),
                    c.Guid(nullable: false),
                    c.String(nullable: false, maxLength: 150),
                    c.String(nullable: false, maxLength: 150),
                    c.String(nullable: false, maxLength: 100),
                    c.Guid(),
                    c.String(nullable: false, maxLength: 100),
                    c.String(nullable: false, maxLength: 25),
                    c.String(maxLength: 150),
                    c.String(maxLength: 50),
                    c.String(maxLength: 200),
                    c.Boolean(nullable: false),
                    c.DateTime(nullable: false, precision: 7, storeType: "datetime2"));
            }

            internal ColumnTupleLookup8<ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel> CreateContactColumns(ColumnBuilder c)
            {
                return new ColumnTupleLookup8<ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel>(
                    c.Guid(nullable: false, identity: true),
                    c.Guid(nullable: false),
                    c.String(nullable: false, maxLength: 150),
                    c.String(nullable: false, maxLength: 50),
                    c.String(maxLength: 25),
                    c.String(maxLength: 100),
                    c.String(maxLength: 100),
                    c.DateTime(nullable: false, precision: 7, storeType: "datetime2"));
            }

            internal ColumnTupleNamed5<ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel> CreateCodeColumns(ColumnBuilder c)
            {
                return new ColumnTupleNamed5<ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel>(
                    c.Guid(nullable: false, identity: true),
                    c.Guid(nullable: false),
                    c.String(nullable: false, maxLength: 150),
                    c.String(maxLength: 10),
                    c.DateTime(nullable: false, precision: 7, storeType: "datetime2"));
            }

            internal ColumnTuple4<ColumnModel, ColumnModel, ColumnModel, ColumnModel> CreateStatusColumns(ColumnBuilder c)
            {
                return new ColumnTuple4<ColumnModel, ColumnModel, ColumnModel, ColumnModel>(
                    c.Guid(nullable: false, identity: true),
                    c.String(nullable: false, maxLength: 150),
                    c.String(maxLength: 100),
                    c.DateTime(nullable: false, precision: 7, storeType: "datetime2"));
            }
        }
    }
}
