namespace Belranor.AirSuite.Repository.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class InitialSchema : DbMigration, IMigrationMetadata
    {
        private sealed partial class ColumnDefinitions
        {
            internal ColumnDecupleA<System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel>
            BuildAuditColumnsA(System.Data.Entity.Migrations.Builders.ColumnBuilder c)
            {
                return new ColumnDecupleA<System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel>(c.Guid(nullable: false, identity: true), c.Guid(nullable: false), c.String(maxLength: null, nullable: false, storeType: null, unicode: null, fixedLength: null), c.Decimal(nullable: false, precision: 38, scale: 18, storeType: null, defaultValue: null, defaultValueSql: null, identity: false, annotations: null), c.Decimal(nullable: false, precision: 38, scale: 18, storeType: null, defaultValue: null, defaultValueSql: null, identity: false, annotations: null), c.Decimal(nullable: false, precision: 38, scale: 18, storeType: null, defaultValue: null, defaultValueSql: null, identity: false, annotations: null), c.Boolean(nullable: false), c.DateTime(nullable: false, precision: 7, storeType: "datetime2"), c.Guid(), c.Guid());
            }

            internal ColumnDecupleB<System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel>
            BuildAuditColumnsB(System.Data.Entity.Migrations.Builders.ColumnBuilder c)
            {
                return new ColumnDecupleB<System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel>(c.Guid(nullable: false, identity: true), c.Guid(nullable: false), c.String(), c.DateTime(nullable: false, precision: 7, storeType: "datetime2"), c.DateTime(nullable: false, precision: 7, storeType: "datetime2"), c.Int(nullable: false), c.Int(nullable: false), c.Binary(), c.String(), c.DateTime(nullable: false, precision: 7, storeType: "datetime2"));
            }

            internal ColumnTriple<System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel>
            BuildGuidBoolDateColumns(System.Data.Entity.Migrations.Builders.ColumnBuilder c)
            {
                return new ColumnTriple<System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel>(c.Guid(nullable: false, identity: true), c.Boolean(nullable: false), c.DateTime(nullable: false, precision: 7, storeType: "datetime2"));
            }

            internal ColumnSeptuple<System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel>
            BuildGuidIntDecimalsDateColumns(System.Data.Entity.Migrations.Builders.ColumnBuilder c)
            {
                return new ColumnSeptuple<System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel>(c.Guid(nullable: false, identity: true), c.Int(nullable: false), c.Decimal(nullable: false, precision: 38, scale: 18, storeType: null, defaultValue: null, defaultValueSql: null, identity: false, annotations: null), c.Decimal(nullable: false, precision: 38, scale: 18, storeType: null, defaultValue: null, defaultValueSql: null, identity: false, annotations: null), c.Decimal(nullable: false, precision: 38, scale: 18, storeType: null, defaultValue: null, defaultValueSql: null, identity: false, annotations: null), c.DateTime(nullable: false, precision: 7, storeType: "datetime2"), c.Guid());
            }

            internal ColumnSetSix<System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel>
            BuildGuidStringDecimalsDateColumns(System.Data.Entity.Migrations.Builders.ColumnBuilder c)
            {
                return new ColumnSetSix<System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel>(c.Guid(nullable: false), c.String(), c.Decimal(nullable: false, precision: 38, scale: 18, storeType: null, defaultValue: null, defaultValueSql: null, identity: false, annotations: null), c.Decimal(nullable: false, precision: 38, scale: 18, storeType: null, defaultValue: null, defaultValueSql: null, identity: false, annotations: null), c.Decimal(nullable: false, precision: 38, scale: 18, storeType: null, defaultValue: null, defaultValueSql: null, identity: false, annotations: null), c.DateTime(nullable: false, precision: 7, storeType: "datetime2"));
            }

            internal ColumnQuintuple<System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel>
            BuildGuidStringDecimalsColumns(System.Data.Entity.Migrations.Builders.ColumnBuilder c)
            {
                return new ColumnQuintuple<System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel>(c.Guid(nullable: false), c.String(), c.Decimal(nullable: false, precision: 38, scale: 18, storeType: null, defaultValue: null, defaultValueSql: null, identity: false, annotations: null), c.Decimal(nullable: false, precision: 38, scale: 18, storeType: null, defaultValue: null, defaultValueSql: null, identity: false, annotations: null), c.DateTime(nullable: false, precision: 7, storeType: "datetime2"));
            }

            internal ColumnUndecuple<System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel>
            BuildMixedElevenColumns(System.Data.Entity.Migrations.Builders.ColumnBuilder c)
            {
                return new ColumnUndecuple<System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel>(c.Guid(nullable: false, identity: true), c.Guid(nullable: false), c.DateTime(nullable: false, precision: 7, storeType: "datetime2"), c.Guid(), c.Int(nullable: false), c.String(), c.String(), c.DateTime(nullable: false, precision: 7, storeType: "datetime2"), c.String(), c.String(), c.DateTime(nullable: false, precision: 7, storeType: "datetime2"));
            }

            internal ColumnPair<System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel>
            BuildIntStringColumns(System.Data.Entity.Migrations.Builders.ColumnBuilder c)
            {
                return new ColumnPair<System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel>(c.Int(nullable: false), c.String());
            }

            internal ColumnSextupleB<System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel>
            BuildGuidPairDecimalDateColumns(System.Data.Entity.Migrations.Builders.ColumnBuilder c)
            {
                return new ColumnSextupleB<System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel>(c.Guid(nullable: false, identity: true), c.Guid(nullable: false), c.Guid(nullable: false), c.String(), c.Decimal(nullable: false, precision: 38, scale: 18, storeType: null, defaultValue: null, defaultValueSql: null, identity: false, annotations: null), c.DateTime(nullable: false, precision: 7, storeType: "datetime2"));
            }

            internal ColumnSextupleC<System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel>
            BuildGuidPairStringDecimalDateColumns(System.Data.Entity.Migrations.Builders.ColumnBuilder c)
            {
                return new ColumnSextupleC<System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel>(c.Guid(nullable: false, identity: true), c.Guid(nullable: false), c.Guid(nullable: false), c.String(), c.Decimal(nullable: false, precision: 38, scale: 18, storeType: null, defaultValue: null, defaultValueSql: null, identity: false, annotations: null), c.DateTime(nullable: false, precision: 7, storeType: "datetime2"));
            }
        }
    }
}
