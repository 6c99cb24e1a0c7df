using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.SqlServer.TransactSql.ScriptDom;
using Xunit;

namespace Belranor.AirSuite.Tests.Repository
{
    /// <summary>
    /// Checks the T-SQL that Migrations/Configuration.cs runs (src/Properties/Sql/*.sql, read from the source tree)
    /// against the procedures and table types that the repositories call. SQL Server does not run here, so the
    /// scripts are parsed, including the text that a script runs through EXEC('...').
    /// </summary>
    public class SqlResourceTests
    {
        private static readonly string Src = Path.Combine(FindRoot(), "BelranorAirSuiteRepository", "src");
        private static readonly string SqlDir = Path.Combine(Src, "Properties", "Sql");

        private static string FindRoot()
        {
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, "BelranorAirSuite.sln"))) dir = dir.Parent;
            return dir.FullName;
        }

        private static TSqlFragment Parse(string sql, out IList<ParseError> errors)
        {
            using (var reader = new StringReader(sql)) return new TSql160Parser(true).Parse(reader, out errors);
        }

        /// <summary>Collects created procedures and table types, also inside EXEC('...') text.</summary>
        private class Collector : TSqlFragmentVisitor
        {
            public readonly List<(string Name, string[] Params, string Text)> Procedures = new List<(string, string[], string)>();
            public readonly List<(string Name, string[] Columns)> Types = new List<(string, string[])>();
            public readonly List<(string Procedure, Dictionary<string, string> Values)> MergeInserts = new List<(string, Dictionary<string, string>)>();

            public override void Visit(ProcedureStatementBody node) =>
                Procedures.Add((node.ProcedureReference.Name.BaseIdentifier.Value, node.Parameters.Select(p => p.VariableName.Value.TrimStart('@')).ToArray(), Text(node)));

            public override void Visit(CreateTypeTableStatement node) =>
                Types.Add((node.Name.BaseIdentifier.Value, node.Definition.ColumnDefinitions.Select(c => c.ColumnIdentifier.Value).ToArray()));

            /// <summary>The column values of each MERGE ... INSERT, as written, under the procedure that holds it.</summary>
            public override void Visit(InsertMergeAction node) =>
                MergeInserts.Add((Procedures.LastOrDefault().Name, node.Columns.Select(c => c.MultiPartIdentifier.Identifiers.Last().Value)
                    .Zip(((ValuesInsertSource)node.Source).RowValues[0].ColumnValues, (c, v) => (c, v))
                    .ToDictionary(x => x.c, x => Text(x.v))));

            public override void Visit(ExecutableStringList node)
            {
                var text = string.Concat(node.Strings.OfType<StringLiteral>().Select(s => s.Value));
                Parse(text, out var errors).Accept(this);
                Assert.Empty(errors);
            }
        }

        private static string Text(TSqlFragment fragment) =>
            string.Concat(Enumerable.Range(fragment.FirstTokenIndex, fragment.LastTokenIndex - fragment.FirstTokenIndex + 1).Select(i => fragment.ScriptTokenStream[i].Text));

        private static Collector Collect(string file)
        {
            var collector = new Collector();
            Parse(File.ReadAllText(file), out _).Accept(collector);
            return collector;
        }

        private static IEnumerable<string> RepositoryCode() =>
            Directory.GetFiles(Src, "*.cs", SearchOption.AllDirectories).Select(f => Regex.Replace(File.ReadAllText(f), "\"\\s*\\+\\s*@?\"", ""));

        [Fact]
        public void EveryScriptParsesAsOneCommand()
        {
            var files = Directory.GetFiles(SqlDir, "*.sql");
            Assert.NotEmpty(files);
            foreach (var file in files)
            {
                var fragment = Parse(File.ReadAllText(file), out var errors);
                Assert.True(errors.Count == 0, Path.GetFileName(file) + ": " + string.Join("; ", errors.Select(e => e.Line + ": " + e.Message)));
                // Configuration.cs runs a script as one command: no GO, and CREATE PROCEDURE only on its own.
                var batches = ((TSqlScript)fragment).Batches;
                Assert.True(batches.Count == 1, Path.GetFileName(file) + " must be one batch");
                var statements = batches[0].Statements;
                Assert.True(statements.Count == 1 || !statements.OfType<ProcedureStatementBody>().Any(), Path.GetFileName(file) + " creates a procedure beside other statements");
            }
        }

        /// <summary>
        /// Each `exec [dbo.]Name @a, @b` in the repositories is created with those parameters, in that order, by every
        /// script that creates it, and by From_0_18_0_12, the script that gives a new database every procedure. The
        /// exec binds by position; where two callers name a parameter differently, the procedure takes one caller's names.
        /// </summary>
        [Fact]
        public void EveryExecutedProcedureIsCreatedWithItsParameters()
        {
            var created = Directory.GetFiles(SqlDir, "*.sql").ToDictionary(Path.GetFileNameWithoutExtension, f => Collect(f).Procedures);
            var calls = RepositoryCode()
                .SelectMany(code => Regex.Matches(code, "\"\\s*exec\\s+(?:\\[?dbo\\]?\\.)?\\[?(\\w+)\\]?\\s*((?:@\\w+\\s*,?\\s*)*)\"", RegexOptions.IgnoreCase).Cast<Match>())
                .GroupBy(m => m.Groups[1].Value, m => string.Join(",", Regex.Matches(m.Groups[2].Value, "@(\\w+)").Cast<Match>().Select(p => p.Groups[1].Value.ToLowerInvariant())))
                .ToList();
            foreach (var call in calls)
            {
                var definitions = created.SelectMany(c => c.Value.Where(p => p.Name == call.Key).Select(p => (Script: c.Key, Params: string.Join(",", p.Params).ToLowerInvariant()))).ToList();
                Assert.True(definitions.Any(d => d.Script == "From_0_18_0_12"), call.Key + " is not created by From_0_18_0_12");
                foreach (var definition in definitions)
                    Assert.True(call.Contains(definition.Params) && call.All(c => c.Count(x => x == ',') == definition.Params.Count(x => x == ',')),
                        $"{definition.Script} creates {call.Key}({definition.Params}), the code passes ({string.Join(") or (", call.Distinct())})");
            }
            Assert.True(calls.Count > 100);
        }

        /// <summary>
        /// Rows the App sends with an empty id (a new audit compressor's specs; a point added to a stored compressor,
        /// which also comes without its CompressorId) are inserted under NEWID(), as SaveAuditShifts does, by the
        /// per-name script and the From_0_18_0_12 copy alike.
        /// </summary>
        [Theory]
        [InlineData("SaveAuditCompressorSpecs")]
        [InlineData("SyncCompressorMeasurements")]
        public void NewRowsAreInsertedUnderANewId(string procedure)
        {
            var inserts = Directory.GetFiles(SqlDir, "*.sql").SelectMany(f => Collect(f).MergeInserts.Select(m => (Script: Path.GetFileNameWithoutExtension(f), m.Procedure, m.Values)))
                .Where(m => m.Procedure == procedure).ToList();
            Assert.Equal(2, inserts.Count);
            Assert.Contains(inserts, m => m.Script == "From_0_18_0_12");
            foreach (var insert in inserts)
            {
                Assert.Equal("CASEWHENs.[Id]='00000000-0000-0000-0000-000000000000'THENNEWID()ELSEs.[Id]END", Regex.Replace(insert.Values["Id"], "\\s", ""));
                if (insert.Values.TryGetValue("CompressorId", out var compressorId))
                    Assert.Equal("@CompressorId", compressorId);
            }
        }

        /// <summary>
        /// A new user's stored defaults are the ones the settings page and the audit fall back to: SaveDefaultSettings
        /// stores a loaded percent of 80, and SaveUserUnitSettings stores the empty text the repository sends for no
        /// currency as NULL, so that "$" applies; in the per-name script and the From_0_18_0_12 copy alike.
        /// </summary>
        [Fact]
        public void NewUserDefaultsAreTheOnesTheScreensFallBackTo()
        {
            var bodies = Directory.GetFiles(SqlDir, "*.sql").SelectMany(f => Collect(f).Procedures).ToLookup(p => p.Name, p => Regex.Replace(p.Text, "\\s", ""));
            Assert.Equal(2, bodies["SaveDefaultSettings"].Count());
            Assert.All(bodies["SaveDefaultSettings"], body => Assert.Contains("N'NorthAmerica'),80,", body));
            Assert.Equal(2, bodies["SaveUserUnitSettings"].Count());
            Assert.All(bodies["SaveUserUnitSettings"], body => Assert.DoesNotMatch(@"(?<!NULLIF\()@MonetaryUnit(?!nvarchar)", body));
        }

        /// <summary>A decimal sent without precision and scale is (18, 0) and loses its fraction.</summary>
        [Fact]
        public void EveryDecimalColumnSentHasAScale()
        {
            foreach (var code in RepositoryCode())
                Assert.DoesNotMatch(@"new SqlMetaData\(""[^""]*"",\s*(System\.Data\.)?SqlDbType\.Decimal\)", code);
        }

        /// <summary>Each table type a repository passes is created with the columns, in order, of the records it sends.</summary>
        [Fact]
        public void EveryTableTypeHasTheColumnsOfItsRecords()
        {
            var types = Directory.GetFiles(SqlDir, "*.sql").SelectMany(f => Collect(f).Types).ToList();
            var count = 0;
            foreach (var code in RepositoryCode())
            {
                foreach (Match use in Regex.Matches(code, "TypeName\\s*=\\s*\"\\[dbo\\]\\.\\[(\\w+)\\]\""))
                {
                    count++;
                    var before = code.Substring(0, use.Index);
                    var block = before.Substring(before.LastIndexOf("List<SqlMetaData>", StringComparison.Ordinal));
                    var columns = Regex.Matches(block, "new SqlMetaData\\(\"([^\"]*)\"").Cast<Match>().Select(m => m.Groups[1].Value.Trim()).ToArray();
                    var definitions = types.Where(t => t.Name == use.Groups[1].Value).ToList();
                    Assert.True(definitions.Count > 0, use.Groups[1].Value + " is not created");
                    foreach (var definition in definitions)
                        Assert.Equal(columns, definition.Columns);
                }
            }
            Assert.True(count > 20);
        }
    }
}
