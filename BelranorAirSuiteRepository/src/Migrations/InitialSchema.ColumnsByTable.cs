namespace Belranor.AirSuite.Repository.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Builders;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Data.Entity.Migrations.Model;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed partial class InitialSchema : DbMigration, IMigrationMetadata
    {
        
        [Serializable]
        private sealed partial class ColumnDefinitions
        {
            internal ColumnRow16<ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel> BuildLargeTableColumns(ColumnBuilder c)
            {
                return new ColumnRow16<ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel>(
                    c.Guid(nullable: false, identity: true),
                    c.String(),
                    c.String(),
                    c.Decimal(nullable: false, precision: 38, scale: 18),
                    c.String(),
                    c.Decimal(nullable: false, precision: 38, scale: 18),
                    c.String(),
                    c.Boolean(nullable: false),
                    c.Boolean(nullable: false),
                    c.String(),
                    c.String(),
                    c.String(),
                    c.String(),
                    c.String(),
                    c.String(),
                    c.DateTime(nullable: false, precision: 7, storeType: "datetime2"));
            }
            
            internal ColumnRow5A<ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel> BuildLookupColumns(ColumnBuilder c)
            {
                return new ColumnRow5A<ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel>(
                    c.Guid(nullable: false, identity: true),
                    c.Guid(nullable: false),
                    c.String(nullable: false, maxLength: 150),
                    c.String(nullable: false),
                    c.DateTime(nullable: false, precision: 7, storeType: "datetime2"));
            }
            
            internal ColumnRow5B<ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel> BuildAuditColumns(ColumnBuilder c)
            {
                return new ColumnRow5B<ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel>(
                    c.Guid(nullable: false, identity: true),
                    c.Guid(nullable: false),
                    c.String(nullable: false),
                    c.String(nullable: false),
                    c.DateTime(nullable: false, precision: 7, storeType: "datetime2"));
            }
            
            internal ColumnRow9<ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel> BuildMappingColumns(ColumnBuilder c)
            {
                return new ColumnRow9<ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel>(
                    c.Guid(nullable: false, identity: true),
                    c.Guid(nullable: false),
                    c.Guid(),
                    c.Guid(),
                    c.Guid(nullable: false),
                    c.String(),
                    c.String(nullable: false, maxLength: 50),
                    c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    c.DateTime(nullable: false, precision: 7, storeType: "datetime2"));
            }
            
            internal ColumnRow6<ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel> BuildStatusColumns(ColumnBuilder c)
            {
                return new ColumnRow6<ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel>(
                    c.Guid(nullable: false),
                    c.Guid(nullable: false),
                    c.Boolean(nullable: false),
                    c.Decimal(nullable: false, precision: 38, scale: 18),
                    c.Boolean(nullable: false),
                    c.DateTime(nullable: false, precision: 7, storeType: "datetime2"));
            }
            
            internal ColumnRow32<ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel> BuildDetailColumns(ColumnBuilder c)
            {
                return new ColumnRow32<ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel>(
                    c.Guid(nullable: false, identity: true),
                    c.Guid(nullable: false),
                    c.Guid(nullable: false),
                    c.String(maxLength: 100),
                    c.String(nullable: false, maxLength: 150),
                    c.String(nullable: false, maxLength: 150),
                    c.String(nullable: false, maxLength: 150),
                    c.Int(nullable: false),
                    c.Boolean(nullable: false),
                    c.String(nullable: false, maxLength: 150),
                    c.String(),
                    c.Decimal(nullable: false, precision: 38, scale: 18),
                    c.Boolean(nullable: false),
                    c.Boolean(nullable: false),
                    c.Guid(nullable: false),
                    c.Guid(nullable: false),
                    c.String(),
                    c.Int(nullable: false),
                    c.Boolean(nullable: false),
                    c.Decimal(nullable: false, precision: 38, scale: 18),
                    c.Decimal(nullable: false, precision: 38, scale: 18),
                    c.String(),
                    c.Int(nullable: false),
                    c.String(),
                    c.Int(nullable: false),
                    c.Boolean(nullable: false),
                    c.Boolean(nullable: false),
                    c.Boolean(nullable: false),
                    c.Boolean(nullable: false),
                    c.Boolean(nullable: false),
                    c.DateTime(nullable: false, precision: 7, storeType: "datetime2"));
            }
        }
    }
}
