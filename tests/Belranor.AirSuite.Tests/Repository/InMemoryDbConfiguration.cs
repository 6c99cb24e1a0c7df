using System;
using System.Collections.ObjectModel;
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.IO;
using System.Linq;
using System.Xml;
using Belranor.AirSuite.Repository.Data;
using Effort.Provider;
using Xunit;

// Effort builds its row types with Reflection.Emit in one shared module, which under Mono fails when two
// tests first query a shape at the same time (TypeLoadException 'DataRowN'): the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Belranor.AirSuite.Tests.Repository
{
    /// <summary>
    /// The tests' EF configuration (App.config names it): BelranorDataContext runs on Effort's in-memory
    /// database, which its connection string names, created from the model (the context's own initializer
    /// runs SQL Server scripts). The context maps every DateTime to datetime2, a store type Effort's
    /// manifest lacks, so Effort's provider is given with a manifest that takes datetime2 as its datetime.
    /// </summary>
    public class InMemoryDbConfiguration : DbConfiguration
    {
        public InMemoryDbConfiguration()
        {
            SetProviderFactory("Effort.Provider", EffortProviderFactory.Instance);
            SetProviderServices("Effort.Provider", new ProviderServices());
            SetDatabaseInitializer(new CreateDatabaseIfNotExists<BelranorDataContext>());
        }

        private class ProviderServices : DbProviderServices
        {
            private readonly DbProviderServices _effort = EffortProviderServices.Instance;

            protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest manifest, DbCommandTree tree) =>
                _effort.CreateCommandDefinition(manifest, tree);

            protected override string GetDbProviderManifestToken(DbConnection connection) => _effort.GetProviderManifestToken(connection);

            protected override DbProviderManifest GetDbProviderManifest(string token) => new Manifest();

            protected override bool DbDatabaseExists(DbConnection connection, int? timeout, StoreItemCollection items) =>
                _effort.DatabaseExists(connection, timeout, items);

            protected override void DbCreateDatabase(DbConnection connection, int? timeout, StoreItemCollection items) =>
                _effort.CreateDatabase(connection, timeout, items);

            protected override string DbCreateDatabaseScript(string token, StoreItemCollection items) => _effort.CreateDatabaseScript(token, items);

            protected override void DbDeleteDatabase(DbConnection connection, int? timeout, StoreItemCollection items) =>
                _effort.DeleteDatabase(connection, timeout, items);
        }

        private class Manifest : EffortProviderManifest
        {
            private readonly DateTime2Type _dateTime2 = new DateTime2Type();
            private readonly ReadOnlyCollection<PrimitiveType> _storeTypes;

            public Manifest() : base(EffortVersion.Version1)
            {
                _storeTypes = base.GetStoreTypes().Concat(_dateTime2.GetStoreTypes()).ToList().AsReadOnly();
                StoreTypeNameToEdmPrimitiveType["datetime2"] = StoreTypeNameToEdmPrimitiveType["datetime"];
            }

            public override ReadOnlyCollection<PrimitiveType> GetStoreTypes() => _storeTypes;

            public override ReadOnlyCollection<FacetDescription> GetFacetDescriptions(EdmType edmType) =>
                edmType.Name == "datetime2" ? _dateTime2.GetFacetDescriptions(edmType) : base.GetFacetDescriptions(edmType);
        }

        /// <summary>
        /// Declares the one store type datetime2, in Effort's namespace.
        /// </summary>
        private class DateTime2Type : DbXmlEnabledProviderManifest
        {
            public DateTime2Type() : base(XmlReader.Create(new StringReader(
                "<ProviderManifest xmlns='http://schemas.microsoft.com/ado/2006/04/edm/providermanifest' Namespace='Effort'>" +
                "<Types><Type Name='datetime2' PrimitiveTypeKind='DateTime'><FacetDescriptions>" +
                "<Precision Minimum='0' Maximum='7' DefaultValue='7' Constant='false' /></FacetDescriptions></Type></Types></ProviderManifest>")))
            {
            }

            public override TypeUsage GetEdmType(TypeUsage storeType) => TypeUsage.CreateDateTimeTypeUsage(
                PrimitiveType.GetEdmPrimitiveType(PrimitiveTypeKind.DateTime),
                storeType.Facets.TryGetValue("Precision", false, out var precision) ? (byte?)precision.Value : null);

            public override TypeUsage GetStoreType(TypeUsage edmType) => throw new NotSupportedException();

            protected override XmlReader GetDbInformation(string informationType) => throw new NotSupportedException();
        }
    }
}
