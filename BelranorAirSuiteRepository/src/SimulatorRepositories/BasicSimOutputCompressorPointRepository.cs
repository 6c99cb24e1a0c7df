/*
 * Replaces the stored compressor points of one compressor summary with a new set. BulkInsert fills
 * a reusable DataTable from the supplied points, deletes the summary's existing rows through a
 * stored procedure, then streams the table into the point table with SqlBulkCopy. The table's
 * columns are built once per repository instance and its rows are cleared at the start of each
 * call, so it holds only the latest batch.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Belranor.AirSuite.Repository.Data;
using Belranor.AirSuite.Core.ReportingModels;
using Belranor.AirSuite.Repository.Interfaces;

namespace Belranor.AirSuite.Repository.SimulatorRepositories
{
    public class BasicSimOutputCompressorPointRepository : BaseRepository<BasicComparisonOutputCompressorPoint>, IBasicSimOutputCompressorPointRepository
    {
        private readonly DataTable _pointsTable;

        public BasicSimOutputCompressorPointRepository(BelranorDataContext context) : base(context)
        {
            _pointsTable = new DataTable();
        }

        /// <summary>
        /// With an empty points sequence the old rows are still deleted and nothing is inserted.
        /// Rows are prepared before the delete runs, so if reading the points throws, the stored
        /// procedure is never executed.
        /// </summary>
        public void BulkInsert(IEnumerable<BasicComparisonOutputCompressorPoint> points, Guid compressorSummaryId)
        {
            if (_pointsTable.Columns.Count == 0)
                InitializeDataTable();

            PrepareRows(points, compressorSummaryId);

            var idParameter = new SqlParameter("@compressorSummaryId", compressorSummaryId);
            Context.Database.ExecuteSqlCommand(@"exec [dbo].[DeleteBasicSimulatorOutputCompressorPoints] @compressorSummaryId", idParameter);

            InsertTable();
        }

        private void InitializeDataTable()
        {
            // SqlBulkCopy is given no column mappings, so columns map by position and this order
            // must match the destination table's column order.
            _pointsTable.Columns.Add("Id", typeof(Guid));
            _pointsTable.Columns.Add("Scfm", typeof(decimal));
            _pointsTable.Columns.Add("PackageKilowatts", typeof(decimal));
            _pointsTable.Columns.Add("DateCreated", typeof(DateTime));
            _pointsTable.Columns.Add("BasicComparisonOutputCompressorSummaryId", typeof(Guid));
        }

        private void PrepareRows(IEnumerable<BasicComparisonOutputCompressorPoint> points, Guid compressorSummaryId)
        {
            _pointsTable.Rows.Clear();

            // One timestamp is taken for the whole batch, so every row of a call gets the same
            // DateCreated.
            var utcNow = DateTime.Now;

            foreach (var point in points)
            {
                var row = _pointsTable.NewRow();

                row["Id"] = Guid.NewGuid();
                row["Scfm"] = point.Scfm;
                row["PackageKilowatts"] = point.PackageKilowatts;
                row["DateCreated"] = utcNow;
                row["BasicComparisonOutputCompressorSummaryId"] = compressorSummaryId;

                _pointsTable.Rows.Add(row);
            }
        }

        private void InsertTable()
        {
            using (var bulkCopy = new SqlBulkCopy(Context.Database.Connection.ConnectionString))
            {
                bulkCopy.BatchSize = 12000;
                bulkCopy.DestinationTableName = @"dbo.BasicComparisonOutputCompressorPoint";
                bulkCopy.WriteToServer(_pointsTable);
            }
        }
    }


}
