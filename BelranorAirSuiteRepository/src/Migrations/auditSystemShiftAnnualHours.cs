namespace Belranor.AirSuite.Repository.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed partial class auditSystemShiftAnnualHours : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.AuditSystemShift", "AnnualHours", c => c.Decimal(nullable: false, precision: 38, scale: 18));
        }
        
        public override void Down()
        {
            DropColumn("dbo.AuditSystemShift", "AnnualHours");
        }
    }
}
