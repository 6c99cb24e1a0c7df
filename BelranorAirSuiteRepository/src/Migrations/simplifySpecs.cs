/*
 * Drops the CompressorSpecsId column from SimulatorCagiCompressor; Down adds it back as a
 * non-nullable Guid.
 */
namespace Belranor.AirSuite.Repository.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class simplifySpecs : DbMigration
    {
        public override void Up()
        {
            DropColumn("dbo.SimulatorCagiCompressor", "CompressorSpecsId");
        }
        
        public override void Down()
        {
            // Only the column's shape is restored, not its former values.
            AddColumn("dbo.SimulatorCagiCompressor", "CompressorSpecsId", c => c.Guid(nullable: false));
        }
    }
}
