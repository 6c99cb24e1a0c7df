/*
 * Removes the CompressorCentrifugeSpecs table from the database schema and, on rollback, rebuilds
 * its earlier column layout. Entity Framework runs Up when migrating forward past this migration
 * and Down when migrating back below it. The other half of this partial class supplies the
 * migration's Id and target model.
 */
namespace Belranor.AirSuite.Repository.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class removeCentrifugeSpecs1 : DbMigration
    {
        /// <summary>
        /// No foreign keys or indexes are dropped first, so the drop succeeds only if nothing else
        /// in the database still references this table.
        /// </summary>
        public override void Up()
        {
            // The column is required, so every existing and future version row must carry an end
            // date.
            // Dropping the table discards its rows. Down recreates only the empty structure, so
            // rolling back does not bring the specification data back.
            DropTable("dbo.CompressorCentrifugeSpecs");
        }
        
        /// <summary>
        /// Down returns the schema to its state before Up, so the earlier migrations match the
        /// database again.
        /// </summary>
        public override void Down()
        {
            // Every column is non-nullable. The decimal columns use precision 38 and scale 18, and
            // the Guid Id is the primary key.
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
                    })
                .PrimaryKey(t => t.Id);
        }
    }
}
