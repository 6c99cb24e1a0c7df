using System;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;
using Belranor.AirSuite.Repository.Data;
using Xunit;

namespace Belranor.AirSuite.Tests.Repository
{
    public class MigrationModelTests
    {
        /// <summary>
        /// After a new database's last migration, DbMigrator compares that migration's Target (a gzipped EDMX in
        /// base64) with the model the context builds; with automatic migrations off, any difference stops the
        /// database with AutomaticMigrationsDisabledException. No older model classes exist in the tree, so every
        /// migration's .resx holds the same Target (src/Migrations/Model.edmx.gz.base64), consecutive Targets do not
        /// differ, and a change to the model needs a new migration with its own Target.
        /// </summary>
        [Fact]
        public void LastMigrationTarget_IsTheModelTheContextBuilds()
        {
            // The migrations EF runs: DbMigration types in the configuration's namespace with a valid Id, by Id.
            var last = typeof(BelranorDataContext).Assembly.GetTypes()
                .Where(t => t.IsSubclassOf(typeof(DbMigration)) && t.Namespace == "Belranor.AirSuite.Repository.Migrations")
                .Select(t => Activator.CreateInstance(t) as IMigrationMetadata)
                .Where(m => m != null && Regex.IsMatch(m.Id, @"^\d{15}_.+\z"))
                .OrderBy(m => m.Id, StringComparer.Ordinal)
                .Last();

            XDocument target;
            using (var gzip = new GZipStream(new MemoryStream(Convert.FromBase64String(last.Target)), CompressionMode.Decompress))
            {
                target = XDocument.Load(gzip);
            }

            // The provider info keeps EF from asking a server for its manifest token; SQL Server 2012 and later
            // (LocalDB among them) answer 2012.
            XDocument model;
            var info = new DbContextInfo(typeof(BelranorDataContext), new DbProviderInfo("System.Data.SqlClient", "2012"));
            using (var context = info.CreateInstance())
            using (var stream = new MemoryStream())
            {
                using (var writer = XmlWriter.Create(stream))
                {
                    EdmxWriter.WriteEdmx(context, writer);
                }
                stream.Position = 0;
                model = XDocument.Load(stream);
            }

            if (XNode.DeepEquals(target.Root, model.Root))
            {
                return;
            }

            // The model's Target as EF stores it, ready to go into a new migration's .resx.
            var modelTarget = Path.Combine(Path.GetTempPath(), "Model.edmx.gz.base64");
            using (var output = new MemoryStream())
            {
                using (var gzip = new GZipStream(output, CompressionMode.Compress))
                {
                    model.Save(gzip);
                }
                File.WriteAllText(modelTarget, Convert.ToBase64String(output.ToArray()));
            }
            Assert.True(false, $"{last.Id}: its Target is not the model BelranorDataContext builds (that model's Target: {modelTarget}).");
        }
    }
}
