/*
 * Detaches the centrifuge measurement and centrifuge specs tables from AuditCompressor by removing
 * their two-column links to it. It also drops AuditCompressor's own CompressorCentrifugeSpecsId
 * column. Up removes each link in the order foreign key, index, columns. Down rebuilds them in
 * reverse, so each column exists before the index and key that need it.
 */
namespace Belranor.AirSuite.Repository.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class removeCentrifugeSpecs : DbMigration
    {
        public override void Up()
        {
            // Foreign keys go first because they still reference the indexed columns below.
            DropForeignKey("dbo.CompressorCentrifugeMeasurement", new[] { "AuditCompressor_Id", "AuditCompressor_AirAuditId" }, "dbo.AuditCompressor");
            DropForeignKey("dbo.CompressorCentrifugeSpecs", new[] { "AuditCompressor_Id", "AuditCompressor_AirAuditId" }, "dbo.AuditCompressor");
            // Each index spans both link columns, so it must be gone before either column is
            // dropped.
            DropIndex("dbo.CompressorCentrifugeMeasurement", new[] { "AuditCompressor_Id", "AuditCompressor_AirAuditId" });
            DropIndex("dbo.CompressorCentrifugeSpecs", new[] { "AuditCompressor_Id", "AuditCompressor_AirAuditId" });
            DropColumn("dbo.CompressorCentrifugeMeasurement", "AuditCompressor_Id");
            DropColumn("dbo.CompressorCentrifugeMeasurement", "AuditCompressor_AirAuditId");
            DropColumn("dbo.CompressorCentrifugeSpecs", "AuditCompressor_Id");
            DropColumn("dbo.CompressorCentrifugeSpecs", "AuditCompressor_AirAuditId");
            // No index or key on this column is touched here, so it is dropped directly.
            DropColumn("dbo.AuditCompressor", "CompressorCentrifugeSpecsId");
        }
        
        public override void Down()
        {
            // Only this column returns as non-nullable; the link columns come back nullable.
            AddColumn("dbo.AuditCompressor", "CompressorCentrifugeSpecsId", c => c.Guid(nullable: false));
            AddColumn("dbo.CompressorCentrifugeSpecs", "AuditCompressor_AirAuditId", c => c.Guid());
            AddColumn("dbo.CompressorCentrifugeSpecs", "AuditCompressor_Id", c => c.Guid());
            AddColumn("dbo.CompressorCentrifugeMeasurement", "AuditCompressor_AirAuditId", c => c.Guid());
            AddColumn("dbo.CompressorCentrifugeMeasurement", "AuditCompressor_Id", c => c.Guid());
            CreateIndex("dbo.CompressorCentrifugeSpecs", new[] { "AuditCompressor_Id", "AuditCompressor_AirAuditId" });
            CreateIndex("dbo.CompressorCentrifugeMeasurement", new[] { "AuditCompressor_Id", "AuditCompressor_AirAuditId" });
            // The restored keys point at AuditCompressor's composite key (Id, AirAuditId), pairing
            // columns in that order.
            AddForeignKey("dbo.CompressorCentrifugeSpecs", new[] { "AuditCompressor_Id", "AuditCompressor_AirAuditId" }, "dbo.AuditCompressor", new[] { "Id", "AirAuditId" });
            AddForeignKey("dbo.CompressorCentrifugeMeasurement", new[] { "AuditCompressor_Id", "AuditCompressor_AirAuditId" }, "dbo.AuditCompressor", new[] { "Id", "AirAuditId" });
        }
    }
}
