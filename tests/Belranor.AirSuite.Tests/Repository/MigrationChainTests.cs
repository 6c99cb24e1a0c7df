using System;
using System.Collections.Generic;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Data.Entity.Migrations.Model;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;
using Belranor.AirSuite.Repository.Data;
using Xunit;

namespace Belranor.AirSuite.Tests.Repository
{
    public class MigrationChainTests
    {
        private static readonly XNamespace Ssdl = "http://schemas.microsoft.com/ado/2009/11/edm/ssdl";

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

        /// <summary>
        /// Applies every migration's Up, in Id order, to tables held as column names, and looks for each table
        /// and column of the store schema that BelranorDataContext's model maps to. Extra tables and columns
        /// are left alone; so are keys, indexes and column types.
        /// </summary>
        [Fact]
        public void MigrationChain_ReachesTheModelsTables()
        {
            var tables = new Dictionary<string, HashSet<string>>(StringComparer.OrdinalIgnoreCase);
            foreach (var operation in Migrations().SelectMany(UpOperations))
            {
                Apply(tables, operation);
            }

            var missing = new List<string>();
            foreach (var table in ModelTables())
            {
                if (!tables.TryGetValue(table.Key, out var columns))
                {
                    missing.Add(table.Key + " (table)");
                }
                else if (table.Value.Any(c => !columns.Contains(c)))
                {
                    missing.Add(table.Key + ": " + string.Join(", ", table.Value.Where(c => !columns.Contains(c))));
                }
            }

            Assert.True(missing.Count == 0, "Missing after the migrations:\n" + string.Join("\n", missing));
        }

        private static void Apply(Dictionary<string, HashSet<string>> tables, MigrationOperation operation)
        {
            HashSet<string> columns;
            switch (operation)
            {
                case CreateTableOperation create:
                    tables[create.Name] = new HashSet<string>(create.Columns.Select(c => c.Name), StringComparer.OrdinalIgnoreCase);
                    break;
                case DropTableOperation drop:
                    tables.Remove(drop.Name);
                    break;
                case RenameTableOperation rename when tables.TryGetValue(rename.Name, out columns):
                    tables.Remove(rename.Name);
                    tables[rename.Name.Substring(0, rename.Name.IndexOf('.') + 1) + rename.NewName] = columns;
                    break;
                case AddColumnOperation add when tables.TryGetValue(add.Table, out columns):
                    columns.Add(add.Column.Name);
                    break;
                case DropColumnOperation drop when tables.TryGetValue(drop.Table, out columns):
                    columns.Remove(drop.Name);
                    break;
                case RenameColumnOperation rename when tables.TryGetValue(rename.Table, out columns):
                    if (columns.Remove(rename.Name))
                    {
                        columns.Add(rename.NewName);
                    }
                    break;
            }
        }

        /// <summary>
        /// The tables ("dbo.Name") and columns of the model's SSDL, built for SQL Server without a server.
        /// </summary>
        private static Dictionary<string, List<string>> ModelTables()
        {
            XDocument edmx;
            var info = new DbContextInfo(typeof(BelranorDataContext), new DbProviderInfo("System.Data.SqlClient", "2008"));
            using (var context = info.CreateInstance())
            using (var stream = new MemoryStream())
            {
                using (var writer = XmlWriter.Create(stream))
                {
                    EdmxWriter.WriteEdmx(context, writer);
                }
                stream.Position = 0;
                edmx = XDocument.Load(stream);
            }

            var types = edmx.Descendants(Ssdl + "EntityType").ToDictionary(
                e => "Self." + (string)e.Attribute("Name"),
                e => e.Elements(Ssdl + "Property").Select(p => (string)p.Attribute("Name")).ToList());
            return edmx.Descendants(Ssdl + "EntitySet").ToDictionary(
                s => (string)s.Attribute("Schema") + "." + ((string)s.Attribute("Table") ?? (string)s.Attribute("Name")),
                s => types[(string)s.Attribute("EntityType")]);
        }
    }
}
