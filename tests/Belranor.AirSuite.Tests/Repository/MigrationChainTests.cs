using System;
using System.Collections.Generic;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Data.Entity.Migrations.Model;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Belranor.AirSuite.Repository.Data;
using Xunit;

namespace Belranor.AirSuite.Tests.Repository
{
    public class MigrationChainTests
    {
        /// <summary>
        /// The migrations a new database runs: DbMigration types in the configuration's namespace with a
        /// timestamped Id, by Id.
        /// </summary>
        private static List<Type> Migrations()
        {
            return typeof(BelranorDataContext).Assembly.GetTypes()
                .Where(t => t.IsSubclassOf(typeof(DbMigration)) && t.Namespace == "Belranor.AirSuite.Repository.Migrations")
                .Select(t => new { Type = t, Metadata = Activator.CreateInstance(t) as IMigrationMetadata })
                .Where(m => m.Metadata != null && Regex.IsMatch(m.Metadata.Id, @"^\d{15}_.+\z"))
                .OrderBy(m => m.Metadata.Id, StringComparer.Ordinal)
                .Select(m => m.Type)
                .ToList();
        }

        /// <summary>
        /// What Up asks of the database; DbMigration keeps it in an internal property.
        /// </summary>
        private static List<MigrationOperation> UpOperations(Type migrationType)
        {
            var migration = (DbMigration)Activator.CreateInstance(migrationType);
            migration.Up();
            var operations = typeof(DbMigration).GetProperty("Operations", BindingFlags.Instance | BindingFlags.NonPublic);
            return ((IEnumerable<MigrationOperation>)operations.GetValue(migration)).ToList();
        }

        [Fact]
        public void EveryMigration_BuildsItsUpOperations()
        {
            var migrations = Migrations();

            // InitialSchema comes first: _201826initial's Id is no timestamp, so EF leaves that step out.
            Assert.Equal("InitialSchema", migrations[0].Name);
            Assert.All(migrations, t => UpOperations(t));
        }
    }
}
