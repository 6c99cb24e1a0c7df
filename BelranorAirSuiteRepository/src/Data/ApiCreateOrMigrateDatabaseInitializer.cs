/*
 * Database initializer for an EF6 context. When called through IDatabaseInitializer, it creates
 * the database if it is missing and then saves. Its Seed override applies pending migrations from
 * a TConfiguration instance. The string constructor also sets TargetDatabase, so the migrator
 * works against that connection instead of the configuration's default.
 */
using System;
using System.Data.Entity;
using System.Data.Entity.Migrations;

namespace Belranor.AirSuite.Repository.Data
{
    public class ApiCreateOrMigrateDatabaseInitializer<TContext, TConfiguration>
        : CreateDatabaseIfNotExists<TContext>, IDatabaseInitializer<TContext>
        where TContext : DbContext
        where TConfiguration : DbMigrationsConfiguration<TContext>, new()
    {
        private readonly DbMigrationsConfiguration _configuration;

        public ApiCreateOrMigrateDatabaseInitializer()
        {
            _configuration = new TConfiguration();
        }

        public ApiCreateOrMigrateDatabaseInitializer(string connection)
        {
            var configuration = new TConfiguration
            {
                TargetDatabase = new System.Data.Entity.Infrastructure.DbConnectionInfo(connection),
            };

            _configuration = configuration;
        }

        /// <summary>
        /// Because the class lists IDatabaseInitializer again and implements it explicitly, calls
        /// through the interface run this method rather than CreateDatabaseIfNotExists's own logic,
        /// and an existing database is left untouched.
        /// </summary>
        void IDatabaseInitializer<TContext>.InitializeDatabase(TContext context)
        {
            try
            {
                if (!context.Database.Exists())
                {
                    context.Database.Create();

                    context.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                if (ex != null)
                    Console.WriteLine(ex.Message);
                // Using a bare throw keeps the original stack trace after the message is printed.
                throw;
            }
        }

        protected override void Seed(TContext context)
        {
            new DbMigrator(_configuration).Update();

            context.SaveChanges();
        }
    }
}
