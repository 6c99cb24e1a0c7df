namespace Belranor.AirSuite.Repository.Migrations
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Infrastructure.Annotations;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed class removeLibraryCentrifuge : DbMigration, IMigrationMetadata
    {
        private readonly global::System.Resources.ResourceManager Resources = new global::System.Resources.ResourceManager(typeof(removeLibraryCentrifuge));
        
        string IMigrationMetadata.Id
        {
            get { return "201807050305168_removeLibraryCentrifuge"; }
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
            DropForeignKey("dbo.CompressorCentrifugeMeasurement", "CompressorId", "dbo.Compressor");
            DropForeignKey("dbo.CompressorCentrifugeSpecs", "Compressor_Id", "dbo.Compressor");
            DropForeignKey("dbo.CompressorMemo", "CompressorId", "dbo.Compressor");
            DropIndex("dbo.CompressorCentrifugeMeasurement", new[] { "CompressorId" });
            DropIndex("dbo.CompressorCentrifugeSpecs", new[] { "Compressor_Id" });
            DropIndex("dbo.CompressorMemo", new[] { "CompressorId" });
            DropColumn("dbo.CompressorCentrifugeSpecs", "Compressor_Id");
            DropTable("dbo.CompressorCentrifugeMeasurement");
            DropTable("dbo.CompressorMemo");
        }
        
        public override void Down()
        {
            CreateTable(
                "dbo.CompressorMemo",
                c => new
                    {
                        Id = c.Guid(nullable: false, identity: true),
                        CompressorId = c.Guid(nullable: false),
                        Memo = c.String(nullable: false, maxLength: 150),
                        Updated = c.String(nullable: false),
                        InsertDate = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.Id);
            
            CreateTable(
                "dbo.CompressorCentrifugeMeasurement",
                c => new
                    {
                        Id = c.Guid(nullable: false, identity: true),
                        CompressorId = c.Guid(nullable: false),
                        KnownName = c.String(nullable: false),
                        UsValue = c.Decimal(nullable: false, precision: 38, scale: 18),
                        SiValue = c.Decimal(nullable: false, precision: 38, scale: 18),
                        LowLimit = c.Decimal(nullable: false, precision: 38, scale: 18),
                        HighLimit = c.Decimal(nullable: false, precision: 38, scale: 18),
                        UsDefaultlValue = c.Decimal(nullable: false, precision: 38, scale: 18),
                        SiDefaultlValue = c.Decimal(nullable: false, precision: 38, scale: 18),
                        Overwritten = c.Boolean(nullable: false),
                        InsertDate = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.Id);
            
            AddColumn("dbo.CompressorCentrifugeSpecs", "Compressor_Id", c => c.Guid());
            CreateIndex("dbo.CompressorMemo", "CompressorId");
            CreateIndex("dbo.CompressorCentrifugeSpecs", "Compressor_Id");
            CreateIndex("dbo.CompressorCentrifugeMeasurement", "CompressorId");
            AddForeignKey("dbo.CompressorMemo", "CompressorId", "dbo.Compressor", "Id", cascadeDelete: true);
            AddForeignKey("dbo.CompressorCentrifugeSpecs", "Compressor_Id", "dbo.Compressor", "Id");
            AddForeignKey("dbo.CompressorCentrifugeMeasurement", "CompressorId", "dbo.Compressor", "Id", cascadeDelete: true);
        }
    }
}
