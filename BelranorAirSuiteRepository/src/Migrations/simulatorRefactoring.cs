/*
 * Adds an AirSuiteVersion table and integer index columns on SimulatorCagiCompressor and
 * SimulatorControl. It removes the link between CompressorCentrifugeSpecs and
 * SimulatorCagiCompressor in both directions. Down undoes each step and recreates dropped columns
 * before the index and foreign key that use them.
 */
namespace Belranor.AirSuite.Repository.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class simulatorRefactoring : DbMigration
    {
        public override void Up()
        {
            // The single-column foreign key and its index depend on SimulatorCagiCompressor_Id, so
            // they are dropped before that column.
            DropForeignKey("dbo.CompressorCentrifugeSpecs", "SimulatorCagiCompressor_Id", "dbo.SimulatorCagiCompressor");
            DropIndex("dbo.CompressorCentrifugeSpecs", new[] { "SimulatorCagiCompressor_Id" });
            // Id is an identity primary key; LastUpdate is stored as datetime2 with precision 7.
            CreateTable(
                "dbo.AirSuiteVersion",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        SchemaName = c.String(),
                        LastUpdate = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.Id);
            
            // Both new index columns are non-nullable ints.
            AddColumn("dbo.SimulatorCagiCompressor", "CompressorIndex", c => c.Int(nullable: false));
            AddColumn("dbo.SimulatorControl", "ControlIndex", c => c.Int(nullable: false));
            DropColumn("dbo.CompressorCentrifugeSpecs", "SimulatorCagiCompressor_Id");
            DropColumn("dbo.SimulatorCagiCompressor", "CompressorCentrifugeSpecsId");
        }
        
        public override void Down()
        {
            AddColumn("dbo.SimulatorCagiCompressor", "CompressorCentrifugeSpecsId", c => c.Guid(nullable: false));
            AddColumn("dbo.CompressorCentrifugeSpecs", "SimulatorCagiCompressor_Id", c => c.Guid());
            DropColumn("dbo.SimulatorControl", "ControlIndex");
            DropColumn("dbo.SimulatorCagiCompressor", "CompressorIndex");
            DropTable("dbo.AirSuiteVersion");
            // The index and foreign key come last, once SimulatorCagiCompressor_Id has been added
            // back.
            CreateIndex("dbo.CompressorCentrifugeSpecs", "SimulatorCagiCompressor_Id");
            AddForeignKey("dbo.CompressorCentrifugeSpecs", "SimulatorCagiCompressor_Id", "dbo.SimulatorCagiCompressor", "Id");
        }
    }
}
