/*
 * Verifies that the EF migrations in the repository assembly build and that, run in order on an
 * empty database, they make no schema change SQL Server would refuse. Migrations() finds and
 * orders the migration types, and UpOperations runs each one's Up and reads back the recorded
 * operations. FillInForeignKeys then completes foreign keys from the migration's compressed Target
 * model, and SQL Server's SQL generator is tried on the result. The operations are fed into one
 * in-memory Schema shared across the whole chain. Schema returns a reason string for each refused
 * operation, and the test fails if any reason is gathered.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Data.Entity.Migrations.Model;
using System.Data.Entity.SqlServer;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Belranor.AirSuite.Repository.Data;
using Xunit;
using Xunit.Abstractions;

namespace Belranor.AirSuite.Tests.Repository
{
    public class MigrationChainTests
    {
        /// <summary>
        /// XML namespace of the store-model elements inside a migration's Target document;
        /// FillInForeignKeys looks up EntitySet and EntityType elements under it.
        /// </summary>
        private static readonly XNamespace Ssdl = "http://schemas.microsoft.com/ado/2009/11/edm/ssdl";

        /// <summary>
        /// Receives the text of Sql operations, which the schema does not simulate.
        /// </summary>
        private readonly ITestOutputHelper _output;

        public MigrationChainTests(ITestOutputHelper output)
        {
            _output = output;
        }

        /// <summary>
        /// The migrations a new database runs: DbMigration types in the configuration's namespace with a
        /// timestamped Id, by Id.
        /// </summary>
        private static List<Type> Migrations()
        {
            // Each candidate is instantiated to read its Id. A type is dropped if its instance is
            // not IMigrationMetadata or if its Id lacks fifteen leading digits and an underscore.
            // The timestamps all have the same length, so ordinal order is time order, e.g.
            // 201801011200000_A before 201802011200000_B.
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
            // Up only records operations on the instance; nothing here touches a database.
            var migration = (DbMigration)Activator.CreateInstance(migrationType);
            migration.Up();
            // If DbMigration has no such non-public property, operations is null and the next line
            // throws.
            var operations = typeof(DbMigration).GetProperty("Operations", BindingFlags.Instance | BindingFlags.NonPublic);
            return ((IEnumerable<MigrationOperation>)operations.GetValue(migration)).ToList();
        }

        [Fact]
        public void EveryMigration_BuildsItsUpOperations()
        {
            var migrations = Migrations();

            // InitialSchema comes first: _201826initial's Id is no timestamp, so EF leaves that step out.
            Assert.Equal("InitialSchema", migrations[0].Name);
            // Passes as long as no migration's Up throws; the operations themselves are discarded.
            Assert.All(migrations, t => UpOperations(t));
        }

        /// <summary>
        /// Runs every migration's Up, in Id order, the way a new database does: EF fills in each foreign key's
        /// principal columns from the migration's Target model (or from a table the migration creates), puts
        /// the foreign keys of new tables last and writes SQL Server's SQL. The operations then meet a schema
        /// held in memory that refuses what SQL Server refuses. Sql operations are listed, not run.
        /// </summary>
        [Fact]
        public void MigrationChain_RunsOnAnEmptyDatabase()
        {
            // A context loads the tests' EF configuration (App.config) before the generator asks EF for SQL Server's
            // provider; asked first, EF would settle on its default configuration and the Effort tests would fail.
            using (new BelranorDataContext())
            {
            }

            // One schema for the whole loop, so each migration meets the state the earlier ones
            // left.
            var schema = new Schema();
            var refused = new List<string>();
            // Migrations() already excludes steps without a timestamped Id, so this is the
            // sequence a new database runs.
            foreach (var type in Migrations())
            {
                var operations = UpOperations(type);
                // A foreign key that cannot be completed is reported with the migration's name but
                // stays in the list without principal columns, and still goes on to the generator
                // and the schema.
                refused.AddRange(FillInForeignKeys(operations, Target(type)).Select(r => type.Name + ": " + r));
                try
                {
                    // Run only to see whether it throws; the generated statements are thrown away.
                    new SqlServerMigrationSqlGenerator().Generate(operations, "2008");
                }
                catch (Exception e)
                {
                    refused.Add(type.Name + ": SQL generator throws " + e.Message);
                }

                // Foreign keys whose dependent table this migration creates are applied after
                // everything else. For CreateTable A, AddForeignKey A to B, CreateTable B, the
                // schema sees A, B, then the key, so the key finds its principal even when it is
                // created later in the same migration.
                var newTableKeys = operations.OfType<AddForeignKeyOperation>()
                    .Where(fk => operations.OfType<CreateTableOperation>().Any(t => Same(t.Name, fk.DependentTable)))
                    .ToList();
                foreach (var operation in operations.Except(newTableKeys).Concat(newTableKeys))
                {
                    // Raw SQL cannot be interpreted by the schema, so it is only written to the
                    // test output.
                    if (operation is SqlOperation sql)
                    {
                        _output.WriteLine(type.Name + " runs SQL, not checked: " + sql.Sql);
                        continue;
                    }
                    // A non-null result is recorded with the migration's name and the loop goes
                    // on, so one run lists every refusal in the chain.
                    var refusal = schema.Apply(operation);
                    if (refusal != null)
                    {
                        refused.Add(type.Name + ": " + refusal);
                    }
                }
            }

            // The message lists every refusal, one per line, prefixed with the migration type's
            // name.
            Assert.True(refused.Count == 0, refused.Count + " operations that SQL Server refuses:\n" + string.Join("\n", refused));
        }

        private static XDocument Target(Type migrationType)
        {
            // Target holds the migration's model as base64 text of gzipped XML; decoding and
            // decompressing it gives the document FillInForeignKeys searches.
            var target = ((IMigrationMetadata)Activator.CreateInstance(migrationType)).Target;
            using (var zip = new GZipStream(new MemoryStream(Convert.FromBase64String(target)), CompressionMode.Decompress))
            {
                return XDocument.Load(zip);
            }
        }

        /// <summary>
        /// EF's DbMigrator.FillInForeignKeyOperations: a foreign key without principal columns takes the key of
        /// its principal table in the Target model, else of a table the migration creates; else EF throws.
        /// </summary>
        private static IEnumerable<string> FillInForeignKeys(List<MigrationOperation> operations, XDocument target)
        {
            // ToList takes the keys before their PrincipalColumns are filled; keys that already
            // name principal columns are left as written.
            foreach (var fk in operations.OfType<AddForeignKeyOperation>().Where(f => !f.PrincipalColumns.Any()).ToList())
            {
                // Entity sets are matched on Schema plus Table, with Name used when Table is
                // absent, e.g. Schema dbo and Name Users give dbo.Users, which matches a principal
                // table of Users; SingleOrDefault throws if two sets match.
                var set = target.Descendants(Ssdl + "EntitySet").SingleOrDefault(s =>
                    Same((string)s.Attribute("Schema") + "." + ((string)s.Attribute("Table") ?? (string)s.Attribute("Name")), fk.PrincipalTable));
                // A matched set yields the PropertyRef names under its entity type, in document
                // order. Otherwise a CreateTable of the principal table in this same migration
                // supplies its primary key columns. Null from either branch means there is no
                // source for the columns.
                var keys = set != null
                    ? target.Descendants(Ssdl + "EntityType").Single(t => (string)t.Attribute("Name") == (string)set.Attribute("Name"))
                        .Descendants(Ssdl + "PropertyRef").Select(p => (string)p.Attribute("Name")).ToList()
                    : operations.OfType<CreateTableOperation>().SingleOrDefault(t => Same(t.Name, fk.PrincipalTable))?.PrimaryKey?.Columns;
                if (keys == null)
                {
                    yield return "EF throws on " + Describe(fk) + ": " + fk.PrincipalTable + " is neither in the Target model nor created here";
                    continue;
                }
                foreach (var key in keys)
                {
                    // Fills in the operation itself, so the generator and the schema both see the
                    // completed key.
                    fk.PrincipalColumns.Add(key);
                }
            }
        }

        /// <summary>
        /// Unqualified names get the dbo schema, e.g. Users becomes dbo.Users while audit.Users
        /// stays as is; Schema stores every table under this form.
        /// </summary>
        private static string Full(string table) => table.Contains(".") ? table : "dbo." + table;

        /// <summary>
        /// Both names are qualified before a case-insensitive compare, so Users and DBO.users count
        /// as the same table.
        /// </summary>
        private static bool Same(string a, string b) => string.Equals(Full(a), Full(b), StringComparison.OrdinalIgnoreCase);

        private static string Describe(AddForeignKeyOperation fk) =>
            $"AddForeignKey {fk.DependentTable}({string.Join(", ", fk.DependentColumns)}) -> {fk.PrincipalTable}({string.Join(", ", fk.PrincipalColumns)})";

        /// <summary>
        /// The type and length, which a foreign key's columns share with the key they reference.
        /// </summary>
        private static string TypeOf(ColumnModel c) =>
            $"{c.StoreType ?? c.Type.ToString()}({c.MaxLength})";

        /// <summary>
        /// Name is always schema-qualified here; a null PrimaryKeyName with an empty PrimaryKey
        /// means the table has no primary key.
        /// </summary>
        private class Table
        {
            public string Name;
            public readonly Dictionary<string, ColumnModel> Columns = new Dictionary<string, ColumnModel>(StringComparer.OrdinalIgnoreCase);
            public string PrimaryKeyName;
            public List<string> PrimaryKey = new List<string>();
            public readonly Dictionary<string, Index> Indexes = new Dictionary<string, Index>(StringComparer.OrdinalIgnoreCase);

            /// <summary>
            /// The column lists a foreign key may reference: every unique index and the primary
            /// key; the primary key list is yielded even when it is empty.
            /// </summary>
            public IEnumerable<List<string>> Keys() =>
                Indexes.Values.Where(i => i.Unique).Select(i => i.Columns).Concat(new[] { PrimaryKey });
        }

        /// <summary>
        /// Unique decides whether a foreign key may reference the index's columns.
        /// </summary>
        private class Index
        {
            public string Name;
            public bool Unique;
            public List<string> Columns;
        }

        /// <summary>
        /// Table names are stored qualified, taken from the matched Table objects when the key is
        /// added.
        /// </summary>
        private class ForeignKey
        {
            public string DependentTable;
            public List<string> DependentColumns;
            public string PrincipalTable;
            public List<string> PrincipalColumns;
        }

        /// <summary>
        /// Tables with their columns, primary keys and indexes, and the foreign keys by name.
        /// </summary>
        private class Schema
        {
            /// <summary>
            /// Tables keyed by qualified name, ignoring case.
            /// </summary>
            private readonly Dictionary<string, Table> _tables = new Dictionary<string, Table>(StringComparer.OrdinalIgnoreCase);
            /// <summary>
            /// Keyed by constraint name across all tables, so a second foreign key of the same name
            /// on another table is refused.
            /// </summary>
            private readonly Dictionary<string, ForeignKey> _foreignKeys = new Dictionary<string, ForeignKey>(StringComparer.OrdinalIgnoreCase);

            /// <summary>
            /// Applies the operation and returns null, or returns why SQL Server refuses it.
            /// </summary>
            public string Apply(MigrationOperation operation)
            {
                Table table;
                switch (operation)
                {
                    case CreateTableOperation create:
                        if (_tables.ContainsKey(Full(create.Name)))
                            return $"CreateTable {create.Name}: the table exists";
                        table = new Table { Name = Full(create.Name) };
                        foreach (var column in create.Columns)
                            table.Columns[column.Name] = column;
                        _tables[table.Name] = table;
                        // A primary key declared with the table skips the nullability check, since
                        // inCreateTable is true.
                        return create.PrimaryKey == null ? null : AddPrimaryKey(create.PrimaryKey, true);

                    case DropTableOperation drop:
                        if (!_tables.TryGetValue(Full(drop.Name), out table))
                            return $"DropTable {drop.Name}: no such table";
                        // A table referenced only by its own foreign keys may be dropped; those
                        // keys and every other key it holds as dependent are removed with it.
                        var referencing = _foreignKeys.Where(f => Same(f.Value.PrincipalTable, drop.Name) && !Same(f.Value.DependentTable, drop.Name)).Select(f => f.Key).ToList();
                        if (referencing.Any())
                            return $"DropTable {drop.Name}: referenced by {string.Join(", ", referencing)}";
                        foreach (var fk in _foreignKeys.Where(f => Same(f.Value.DependentTable, drop.Name)).ToList())
                            _foreignKeys.Remove(fk.Key);
                        _tables.Remove(table.Name);
                        return null;

                    case RenameTableOperation rename:
                        // The new name keeps the old schema, e.g. Orders renamed to OrderItems
                        // becomes dbo.OrderItems.
                        var newName = Full(rename.Name).Substring(0, Full(rename.Name).IndexOf('.') + 1) + rename.NewName;
                        if (!_tables.TryGetValue(Full(rename.Name), out table))
                            return $"RenameTable {rename.Name}: no such table";
                        if (_tables.ContainsKey(newName))
                            return $"RenameTable {rename.Name}: {newName} exists";
                        // Foreign keys follow the table to its new name, so their later lookups
                        // still find it.
                        foreach (var fk in _foreignKeys.Values)
                        {
                            if (Same(fk.DependentTable, table.Name)) fk.DependentTable = newName;
                            if (Same(fk.PrincipalTable, table.Name)) fk.PrincipalTable = newName;
                        }
                        // EF's SQL renames the primary key along when it has the default name.
                        if (table.PrimaryKeyName == "PK_" + table.Name) table.PrimaryKeyName = "PK_" + newName;
                        // Removed and re-added, because the dictionary is keyed by the name.
                        _tables.Remove(table.Name);
                        table.Name = newName;
                        _tables[newName] = table;
                        return null;

                    case AddColumnOperation add:
                        if (!_tables.TryGetValue(Full(add.Table), out table))
                            return $"AddColumn {add.Table}.{add.Column.Name}: no such table";
                        if (table.Columns.ContainsKey(add.Column.Name))
                            return $"AddColumn {add.Table}.{add.Column.Name}: the column exists";
                        table.Columns[add.Column.Name] = add.Column;
                        return null;

                    case DropColumnOperation drop:
                        if (!_tables.TryGetValue(Full(drop.Table), out table) || !table.Columns.ContainsKey(drop.Name))
                            return $"DropColumn {drop.Table}.{drop.Name}: no such column";
                        // A column held by the primary key, an index or a foreign key on either
                        // side is refused, naming each user.
                        var users = Users(table, drop.Name).ToList();
                        if (users.Any())
                            return $"DropColumn {drop.Table}.{drop.Name}: {string.Join(", ", users)} uses it";
                        table.Columns.Remove(drop.Name);
                        return null;

                    case AlterColumnOperation alter:
                        if (!_tables.TryGetValue(Full(alter.Table), out table) || !table.Columns.TryGetValue(alter.Column.Name, out var old))
                            return $"AlterColumn {alter.Table}.{alter.Column.Name}: no such column";
                        // SQL Server alters no column that a key, an index or a foreign key holds (widening a
                        // varchar that only an index holds aside, which no migration does).
                        var keyUsers = Users(table, alter.Column.Name).ToList();
                        if (keyUsers.Any())
                            return $"AlterColumn {alter.Table}.{alter.Column.Name}: {string.Join(", ", keyUsers)} uses it";
                        // SQL Server converts uniqueidentifier only from and to character and binary types.
                        if ((old.Type == PrimitiveTypeKind.Guid) != (alter.Column.Type == PrimitiveTypeKind.Guid)
                            && !new[] { old.Type, alter.Column.Type }.Any(t => t == PrimitiveTypeKind.String || t == PrimitiveTypeKind.Binary))
                            return $"AlterColumn {alter.Table}.{alter.Column.Name}: {old.Type} does not convert to {alter.Column.Type}";
                        // The new ColumnModel replaces the old one, so later type checks in
                        // AddForeignKey use the altered type and length.
                        table.Columns[alter.Column.Name] = alter.Column;
                        return null;

                    case RenameColumnOperation rename:
                        if (!_tables.TryGetValue(Full(rename.Table), out table) || !table.Columns.TryGetValue(rename.Name, out var renamedColumn))
                            return $"RenameColumn {rename.Table}.{rename.Name}: no such column";
                        if (table.Columns.ContainsKey(rename.NewName))
                            return $"RenameColumn {rename.Table}.{rename.Name}: {rename.NewName} exists";
                        table.Columns.Remove(rename.Name);
                        table.Columns[rename.NewName] = renamedColumn;
                        // Every list naming the column is updated in place: the primary key, the
                        // table's indexes and both sides of foreign keys on this table, so later
                        // lookups by name still match.
                        Rename(table.PrimaryKey, rename.Name, rename.NewName);
                        foreach (var index in table.Indexes.Values)
                            Rename(index.Columns, rename.Name, rename.NewName);
                        foreach (var fk in _foreignKeys.Values)
                        {
                            if (Same(fk.DependentTable, table.Name)) Rename(fk.DependentColumns, rename.Name, rename.NewName);
                            if (Same(fk.PrincipalTable, table.Name)) Rename(fk.PrincipalColumns, rename.Name, rename.NewName);
                        }
                        return null;

                    case AddPrimaryKeyOperation add:
                        return AddPrimaryKey(add, false);

                    case DropPrimaryKeyOperation drop:
                        if (!_tables.TryGetValue(Full(drop.Table), out table) || !string.Equals(table.PrimaryKeyName, drop.Name, StringComparison.OrdinalIgnoreCase))
                            return $"DropPrimaryKey {drop.Name}: no such key";
                        // Only foreign keys whose principal columns equal the primary key block
                        // the drop; a key referencing a unique index does not.
                        var dependents = _foreignKeys.Where(f => Same(f.Value.PrincipalTable, table.Name) && SameColumns(f.Value.PrincipalColumns, table.PrimaryKey)).Select(f => f.Key).ToList();
                        if (dependents.Any())
                            return $"DropPrimaryKey {drop.Name}: referenced by {string.Join(", ", dependents)}";
                        table.PrimaryKeyName = null;
                        table.PrimaryKey = new List<string>();
                        return null;

                    case AddForeignKeyOperation add:
                        return AddForeignKey(add);

                    case DropForeignKeyOperation drop:
                        // The name alone is not enough; the key must also belong to the named
                        // dependent table.
                        if (!_foreignKeys.TryGetValue(drop.Name, out var dropped) || !Same(dropped.DependentTable, drop.DependentTable))
                            return $"DropForeignKey {drop.Name}: no such key on {drop.DependentTable}";
                        _foreignKeys.Remove(drop.Name);
                        return null;

                    case CreateIndexOperation create:
                        if (!_tables.TryGetValue(Full(create.Table), out table))
                            return $"CreateIndex {create.Table}.{create.Name}: no such table";
                        if (table.Indexes.ContainsKey(create.Name))
                            return $"CreateIndex {create.Table}.{create.Name}: the index exists";
                        if (create.Columns.Any(c => !table.Columns.ContainsKey(c)))
                            return $"CreateIndex {create.Table}.{create.Name}: no column {string.Join(", ", create.Columns.Where(c => !table.Columns.ContainsKey(c)))}";
                        // The columns are copied, so later renames edit the schema's own list and
                        // not the operation's.
                        table.Indexes[create.Name] = new Index { Name = create.Name, Unique = create.IsUnique, Columns = create.Columns.ToList() };
                        return null;

                    case DropIndexOperation drop:
                        if (!_tables.TryGetValue(Full(drop.Table), out table) || !table.Indexes.Remove(drop.Name))
                            return $"DropIndex {drop.Table}.{drop.Name}: no such index";
                        return null;

                    case RenameIndexOperation rename:
                        if (!_tables.TryGetValue(Full(rename.Table), out table) || !table.Indexes.TryGetValue(rename.Name, out var renamed))
                            return $"RenameIndex {rename.Table}.{rename.Name}: no such index";
                        table.Indexes.Remove(rename.Name);
                        table.Indexes[rename.NewName] = renamed;
                        return null;

                    default:
                        // Any other kind of operation counts as a refusal, so a migration that
                        // uses one fails the test.
                        return operation.GetType().Name + ": not simulated";
                }
            }

            /// <summary>
            /// Shared by CreateTable and AddPrimaryKey. The checks run in order: the table exists,
            /// it has no key yet, the name is unused by any constraint, and the columns exist.
            /// Outside a table's creation every column must also be declared non-nullable, and an
            /// IsNullable of null counts as nullable.
            /// </summary>
            private string AddPrimaryKey(AddPrimaryKeyOperation add, bool inCreateTable)
            {
                Table table;
                if (!_tables.TryGetValue(Full(add.Table), out table))
                    return $"AddPrimaryKey {add.Name}: no such table";
                if (table.PrimaryKeyName != null)
                    return $"AddPrimaryKey {add.Name}: {add.Table} has {table.PrimaryKeyName}";
                if (Exists(add.Name))
                    return $"AddPrimaryKey {add.Name}: the name is taken";
                var missing = add.Columns.Where(c => !table.Columns.ContainsKey(c)).ToList();
                if (missing.Any())
                    return $"AddPrimaryKey {add.Name}: no column {string.Join(", ", missing)}";
                if (!inCreateTable && add.Columns.Any(c => table.Columns[c].IsNullable != false))
                    return $"AddPrimaryKey {add.Name}: a column is nullable";
                table.PrimaryKeyName = add.Name;
                table.PrimaryKey = add.Columns.ToList();
                return null;
            }

            private string AddForeignKey(AddForeignKeyOperation add)
            {
                // Checks run in order and the first failure is returned. A key from
                // Orders(CustomerId int) to Customers(Id int), where Id is the primary key, passes
                // them all and is stored under its name.
                var what = Describe(add);
                if (!_tables.TryGetValue(Full(add.DependentTable), out var dependent))
                    return what + ": no such table " + add.DependentTable;
                if (!_tables.TryGetValue(Full(add.PrincipalTable), out var principal))
                    return what + ": no such table " + add.PrincipalTable;
                if (Exists(add.Name))
                    return what + ": the name " + add.Name + " is taken";
                var missing = add.DependentColumns.Where(c => !dependent.Columns.ContainsKey(c))
                    .Concat(add.PrincipalColumns.Where(c => !principal.Columns.ContainsKey(c))).ToList();
                if (missing.Any())
                    return what + ": no column " + string.Join(", ", missing);
                // The principal columns must equal a whole key as a set, in any order; Keys()
                // offers the primary key and each unique index.
                if (!principal.Keys().Any(k => SameColumns(k, add.PrincipalColumns)))
                    return what + ": not the principal's primary key or a unique index";
                if (add.DependentColumns.Count != add.PrincipalColumns.Count)
                    return what + ": the column counts differ";
                // Pairs are compared by position through TypeOf, so String(128) against
                // String(256), or Int32() against Int64(), is refused.
                if (add.DependentColumns.Zip(add.PrincipalColumns, (d, p) => TypeOf(dependent.Columns[d]) != TypeOf(principal.Columns[p])).Any(x => x))
                    return what + ": the columns' types differ";
                _foreignKeys[add.Name] = new ForeignKey
                {
                    DependentTable = dependent.Name, DependentColumns = add.DependentColumns.ToList(),
                    PrincipalTable = principal.Name, PrincipalColumns = add.PrincipalColumns.ToList(),
                };
                return null;
            }

            /// <summary>
            /// A name counts as taken when a foreign key or any table's primary key uses it; index
            /// names are not checked.
            /// </summary>
            private bool Exists(string constraint) =>
                _foreignKeys.ContainsKey(constraint) || _tables.Values.Any(t => string.Equals(t.PrimaryKeyName, constraint, StringComparison.OrdinalIgnoreCase));

            /// <summary>
            /// The keys, indexes and foreign keys that hold the column.
            /// </summary>
            private IEnumerable<string> Users(Table table, string column)
            {
                // Yields the primary key's name first, then indexes, then foreign keys on either
                // side; the callers join these into the refusal message.
                if (table.PrimaryKey.Contains(column, StringComparer.OrdinalIgnoreCase))
                    yield return table.PrimaryKeyName;
                foreach (var index in table.Indexes.Values.Where(i => i.Columns.Contains(column, StringComparer.OrdinalIgnoreCase)))
                    yield return index.Name;
                foreach (var fk in _foreignKeys.Where(f =>
                    (Same(f.Value.DependentTable, table.Name) && f.Value.DependentColumns.Contains(column, StringComparer.OrdinalIgnoreCase))
                    || (Same(f.Value.PrincipalTable, table.Name) && f.Value.PrincipalColumns.Contains(column, StringComparer.OrdinalIgnoreCase))))
                    yield return fk.Key;
            }

            /// <summary>
            /// Equal as sets, ignoring case and order, when the counts match, e.g. [A, B] and [b,
            /// a] are the same.
            /// </summary>
            private static bool SameColumns(IList<string> a, IList<string> b) =>
                a.Count == b.Count && a.All(c => b.Contains(c, StringComparer.OrdinalIgnoreCase));

            /// <summary>
            /// Edits the list in place, which is why the schema keeps its own copies of every
            /// column list.
            /// </summary>
            private static void Rename(IList<string> columns, string name, string newName)
            {
                for (var i = 0; i < columns.Count; i++)
                    if (string.Equals(columns[i], name, StringComparison.OrdinalIgnoreCase)) columns[i] = newName;
            }
        }
    }
}
