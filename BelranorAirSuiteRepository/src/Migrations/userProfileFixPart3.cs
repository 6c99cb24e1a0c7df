/*
 * Moves the profile link from an indexed UserProfileId on Account to a nullable, indexed
 * Account_Id on UserProfile.
 */
namespace Belranor.AirSuite.Repository.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class userProfileFixPart3 : DbMigration
    {
        public override void Up()
        {
            // Only the index goes; the UserProfileId column itself stays on Account.
            DropIndex("dbo.Account", new[] { "UserProfileId" });
            // Existing profile rows get null here and stay unlinked until set.
            AddColumn("dbo.UserProfile", "Account_Id", c => c.Guid());
            CreateIndex("dbo.UserProfile", "Account_Id");
        }
        
        public override void Down()
        {
            DropIndex("dbo.UserProfile", new[] { "Account_Id" });
            RenameColumn(table: "dbo.UserProfile", name: "Account_Id", newName: "UserProfileId");
            CreateIndex("dbo.Account", "UserProfileId");
        }
    }
}
