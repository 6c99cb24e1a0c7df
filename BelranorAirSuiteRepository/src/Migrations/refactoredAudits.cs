/*
 * Entity Framework migration that reshapes audit data-file storage. Up renames the data file table
 * and adds a channel-header table tied to it by a two-column foreign key, plus a separate channel
 * table holding binary arrays. It then replaces AuditCompressor's file-name, channel-number and
 * spec columns with two channel id columns. Down undoes these steps in reverse order, but values
 * held in dropped columns are not brought back.
 */
namespace Belranor.AirSuite.Repository.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class refactoredAudits : DbMigration
    {
        public override void Up()
        {
            // The rename must run first, because the foreign key created next targets
            // dbo.AuditDataFile by its new name.
            RenameTable(name: "dbo.DataFile", newName: "AuditDataFile");
            // The header's key columns are nullable, so a header row may exist without a parent
            // file; the index covers the same column pair as the foreign key.
            CreateTable(
                "dbo.DataFileChannelHeader",
                c => new
                    {
                        Id = c.Guid(nullable: false),
                        AirAuditId = c.Guid(nullable: false),
                        Name = c.String(),
                        Number = c.Int(nullable: false),
                        DesiredUnits = c.String(),
                        ActualUnits = c.String(),
                        LastModDate = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        AuditDataFile_Id = c.Guid(),
                        AuditDataFile_AirAuditId = c.Guid(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.AuditDataFile", t => new { t.AuditDataFile_Id, t.AuditDataFile_AirAuditId })
                .Index(t => new { t.AuditDataFile_Id, t.AuditDataFile_AirAuditId });
            
            // This table has no foreign key, so it links to no other table at the database level.
            CreateTable(
                "dbo.AuditDataFileChannel",
                c => new
                    {
                        Id = c.Guid(nullable: false, identity: true),
                        DataArray = c.Binary(),
                        LastMod = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.Id);
            
            // Both new columns are non-nullable with no default given here, so rows already in
            // AuditCompressor get the provider's fallback value.
            AddColumn("dbo.AuditCompressor", "PowerChannelId", c => c.Guid(nullable: false));
            AddColumn("dbo.AuditCompressor", "PressureChannelId", c => c.Guid(nullable: false));
            // Each DropColumn discards its stored values; Down recreates only the column shapes.
            DropColumn("dbo.AuditCompressor", "HasCagiDataSheet");
            DropColumn("dbo.AuditCompressor", "CompressorSpecsId");
            DropColumn("dbo.AuditCompressor", "PowerDataFileName");
            DropColumn("dbo.AuditCompressor", "PowerChannelNumber");
            DropColumn("dbo.AuditCompressor", "PressureDataFileName");
            DropColumn("dbo.AuditCompressor", "PressureChannelNumber");
            DropColumn("dbo.AuditCompressor", "FlowDataFileName");
            DropColumn("dbo.AuditCompressor", "FlowChannelNumber");
            // Raw channel bytes leave the file table, and the new channel table's DataArray column
            // takes over that role.
            DropColumn("dbo.AuditDataFile", "ChannelData");
        }
        
        public override void Down()
        {
            // Re-added non-nullable columns come back holding fallback values, not the values Up
            // removed.
            AddColumn("dbo.AuditDataFile", "ChannelData", c => c.Binary());
            AddColumn("dbo.AuditCompressor", "FlowChannelNumber", c => c.Int(nullable: false));
            AddColumn("dbo.AuditCompressor", "FlowDataFileName", c => c.String());
            AddColumn("dbo.AuditCompressor", "PressureChannelNumber", c => c.Int(nullable: false));
            AddColumn("dbo.AuditCompressor", "PressureDataFileName", c => c.String());
            AddColumn("dbo.AuditCompressor", "PowerChannelNumber", c => c.Int(nullable: false));
            AddColumn("dbo.AuditCompressor", "PowerDataFileName", c => c.String());
            AddColumn("dbo.AuditCompressor", "CompressorSpecsId", c => c.Guid(nullable: false));
            AddColumn("dbo.AuditCompressor", "HasCagiDataSheet", c => c.Boolean(nullable: false));
            // The foreign key and index go first, since the header table cannot be dropped while
            // they still reference it.
            DropForeignKey("dbo.DataFileChannelHeader", new[] { "AuditDataFile_Id", "AuditDataFile_AirAuditId" }, "dbo.AuditDataFile");
            DropIndex("dbo.DataFileChannelHeader", new[] { "AuditDataFile_Id", "AuditDataFile_AirAuditId" });
            DropColumn("dbo.AuditCompressor", "PressureChannelId");
            DropColumn("dbo.AuditCompressor", "PowerChannelId");
            DropTable("dbo.AuditDataFileChannel");
            DropTable("dbo.DataFileChannelHeader");
            // The rename back runs last, after nothing created by Up still points at
            // AuditDataFile.
            RenameTable(name: "dbo.AuditDataFile", newName: "DataFile");
        }
    }
}
