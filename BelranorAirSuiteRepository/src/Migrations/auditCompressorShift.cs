namespace Belranor.AirSuite.Repository.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed partial class auditCompressorShift : DbMigration
    {
        public override void Up()
        {
            CreateTable(
                "dbo.AuditCompressorShift",
                c => new
                    {
                        Id = c.Guid(nullable: false, identity: true),
                        AuditId = c.Guid(nullable: false),
                        AuditShiftId = c.Guid(nullable: false),
                        CompressorConfigId = c.Int(nullable: false),
                        ShiftId = c.Int(nullable: false),
                        State = c.String(),
                        Running = c.Decimal(nullable: false, precision: 38, scale: 18),
                        Loaded = c.Decimal(nullable: false, precision: 38, scale: 18),
                        Limited = c.Decimal(nullable: false, precision: 38, scale: 18),
                        CreatedOn = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.Id);
            
        }
        
        public override void Down()
        {
            DropTable("dbo.AuditCompressorShift");
        }
    }
}
