namespace Belranor.AirSuite.Repository.Migrations
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed class AddRunningAveragePressure : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(AddRunningAveragePressure));
        
        string IMigrationMetadata.Id
        {
            get { return "201803091736290_AddRunningAveragePressure"; }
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
            AddColumn("dbo.AuditOutputSystemPoint", "RunningAveragePressure", c => c.Decimal(nullable: false, precision: 38, scale: 18, defaultValue: -5000));
        }
        
        public override void Down()
        {
            DropColumn("dbo.AuditOutputSystemPoint", "RunningAveragePressure");
        }
    }
}
