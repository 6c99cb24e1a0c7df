namespace Belranor.AirSuite.Repository.Migrations
{
    using System.Data.Entity.Migrations;
    using AirSuite.Repository.Data;

	internal sealed class ApiConfiguration : DbMigrationsConfiguration<ApiDataContext>
	{
		public ApiConfiguration()
		{
			// Schema changes apply only through explicit migration classes such as those here.
			AutomaticMigrationsEnabled = false;
			AutomaticMigrationDataLossAllowed = false;
		}

		protected override void Seed(ApiDataContext context)
		{
			// This method will be called after migrating to the latest version.
		}
	}
}
