/*
 * Initializer that makes sure the database exists and then runs BelranorSeed from the migrations
 * Configuration on the context. Errors while checking for or creating the database are printed and
 * swallowed, so seeding still runs. Any error from the seeding step clears all SqlClient
 * connection pools and is rethrown. Both constructors build the concrete Configuration rather than
 * TConfiguration; the string overload aims it at the given connection.
 */
using System;
using System.Configuration;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.Migrations;
using System.Data.SqlClient;

using Belranor.AirSuite.Repository.Migrations;
using Configuration = Belranor.AirSuite.Repository.Migrations.Configuration;

using static System.Console;

namespace Belranor.AirSuite.Repository.Data
{
    public class CreateOrMigrateDatabaseInitializer<TContext, TConfiguration>
        : CreateDatabaseIfNotExists<TContext>, IDatabaseInitializer<TContext>
        where TContext : DbContext
        where TConfiguration : DbMigrationsConfiguration<TContext>, new()
    {
        private readonly Configuration _configuration;

        public CreateOrMigrateDatabaseInitializer()
        {
            _configuration = new Configuration();
        }

        public CreateOrMigrateDatabaseInitializer(string connection)
        {
            _configuration = new Configuration
            {
                TargetDatabase = new System.Data.Entity.Infrastructure.DbConnectionInfo(connection)
            };
        }

        /// <summary>
        /// This explicit reimplementation of the interface method means calls through
        /// IDatabaseInitializer run this code instead of CreateDatabaseIfNotExists's own check and
        /// seed.
        /// </summary>
        void IDatabaseInitializer<TContext>.InitializeDatabase(TContext context)
        {
            try
            {
                try
                {
                    if (!context.Database.Exists())
                    {
                        context.Database.Create();
                    }
                }
                catch (Exception ex)
                {
                    WriteLine(ex);
                }

                // The cast gives null when TContext is not BelranorDataContext, and BelranorSeed
                // then receives null.
                var dbContext = (object)context as Data.BelranorDataContext;

                _configuration.BelranorSeed(dbContext);
            }
            catch (Exception)
            {
                // Clearing the pools closes idle pooled connections, so a later attempt opens new
                // ones instead of reusing them.
                SqlConnection.ClearAllPools();
                throw;
            }
        }
    }
}
