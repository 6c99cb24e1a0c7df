namespace Belranor.AirSuite.Repository.Migrations
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed class IgnoredFiles : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(IgnoredFiles));
        
        string IMigrationMetadata.Id
        {
            get { return "201803091456301_IgnoredFiles"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        public override void Up()
        {
            DropIndex("dbo.SimulatorCompressorMeasurement", new[] { "SimulatorCagiCompressor_Id" });
            DropColumn("dbo.SimulatorCompressorMeasurement", "CompressorId");
            RenameColumn(table: "dbo.SimulatorCompressorMeasurement", name: "SimulatorCagiCompressor_Id", newName: "CompressorId");
            AlterColumn("dbo.SimulatorCompressorMeasurement", "CompressorId", c => c.Guid(nullable: false));
            CreateIndex("dbo.SimulatorCompressorMeasurement", "CompressorId");
            AddForeignKey("dbo.SimulatorCompressorMeasurement", "CompressorId", "dbo.SimulatorCagiCompressor", "Id", cascadeDelete: true);
            CreateTable(
                "dbo.IgnoredFile",
                c => new
                    {
                        Id = c.Guid(nullable: false, identity: true),
                        AirAuditId = c.Guid(nullable: false),
                        FileName = c.String(),
                        Date = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => new { t.Id, t.AirAuditId })
                .ForeignKey("dbo.AirAudit", t => t.AirAuditId, cascadeDelete: true)
                .Index(t => t.AirAuditId);
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.IgnoredFile", "AirAuditId", "dbo.AirAudit");
            DropIndex("dbo.SimulatorCompressorMeasurement", new[] { "CompressorId" });
            DropIndex("dbo.IgnoredFile", new[] { "AirAuditId" });
            AlterColumn("dbo.SimulatorCompressorMeasurement", "CompressorId", c => c.Guid());
            DropTable("dbo.IgnoredFile");
            RenameColumn(table: "dbo.SimulatorCompressorMeasurement", name: "CompressorId", newName: "SimulatorCagiCompressor_Id");
            AddColumn("dbo.SimulatorCompressorMeasurement", "CompressorId", c => c.Guid(nullable: false));
            CreateIndex("dbo.SimulatorCompressorMeasurement", "SimulatorCagiCompressor_Id");
        }
    }
}
