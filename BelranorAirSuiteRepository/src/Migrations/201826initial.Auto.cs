/*
 * Describes migration columns with Entity Framework's ColumnBuilder: each method of the nested
 * ColumnDefinitions class creates a fixed, ordered set of column models and wraps them in a
 * generic holder type. Nothing here runs against the database; the holders only describe columns.
 */
namespace Belranor.AirSuite.Repository.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Builders;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Data.Entity.Migrations.Model;
    
    public sealed partial class InitialSchema : DbMigration, IMigrationMetadata
    {
        private sealed partial class ColumnDefinitions
        {
            /// <summary>
            /// Columns in order are a required int, a string capped at 100 characters with no
            /// nullable setting given, and a second required int.
            /// </summary>
            internal IntStringIntColumns<ColumnModel, ColumnModel, ColumnModel> DefineIntStringIntColumns(ColumnBuilder c)
            {
                return new IntStringIntColumns<ColumnModel, ColumnModel, ColumnModel>(
                    c.Int(nullable: false),
                    c.String(maxLength: 100),
                    c.Int(nullable: false));
            }
            
            /// <summary>
            /// The first column is a required Guid marked identity, so the store generates its
            /// value. The string has no length cap, and both DateTime columns are required
            /// datetime2 with precision 7.
            /// </summary>
            internal GuidStringDateTimeColumns<ColumnModel, ColumnModel, ColumnModel, ColumnModel> DefineGuidStringDateTimeColumns(ColumnBuilder c)
            {
                return new GuidStringDateTimeColumns<ColumnModel, ColumnModel, ColumnModel, ColumnModel>(
                    c.Guid(nullable: false, identity: true),
                    c.String(),
                    c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    c.DateTime(nullable: false, precision: 7, storeType: "datetime2"));
            }
            
            /// <summary>
            /// All four pair methods build the same shape of two required Guids, and only the
            /// holder type differs.
            /// </summary>
            internal GuidColumnPairOne<ColumnModel, ColumnModel> DefineGuidColumnPairOne(ColumnBuilder c)
            {
                return new GuidColumnPairOne<ColumnModel, ColumnModel>(
                    c.Guid(nullable: false),
                    c.Guid(nullable: false));
            }
            
            internal GuidColumnPairTwo<ColumnModel, ColumnModel> DefineGuidColumnPairTwo(ColumnBuilder c)
            {
                return new GuidColumnPairTwo<ColumnModel, ColumnModel>(
                    c.Guid(nullable: false),
                    c.Guid(nullable: false));
            }
            
            internal GuidColumnPairThree<ColumnModel, ColumnModel> DefineGuidColumnPairThree(ColumnBuilder c)
            {
                return new GuidColumnPairThree<ColumnModel, ColumnModel>(
                    c.Guid(nullable: false),
                    c.Guid(nullable: false));
            }
            
            internal GuidColumnPairFour<ColumnModel, ColumnModel> DefineGuidColumnPairFour(ColumnBuilder c)
            {
                return new GuidColumnPairFour<ColumnModel, ColumnModel>(
                    c.Guid(nullable: false),
                    c.Guid(nullable: false));
            }
        }
    }
}
