/*
 * Loads, edits, deletes and bulk-syncs library compressors together with their specs record and
 * their list of measurements, using Entity Framework queries for reads and edits and stored
 * procedures for deletion and syncing. Most reads eager-load specs and measurements; GetAll and
 * GetAfterDateAsync return untracked objects, while the other reads return tracked ones. Update
 * reloads the stored compressor and copies the incoming values onto it. It then reconciles the
 * measurements by Id and commits everything in one SaveChangesAsync. SyncAsync writes the
 * compressor row, then its specs, then its measurements, each through its own procedure keyed by
 * the compressor Id.
 */
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Repository.Data;
using Belranor.AirSuite.Repository.Interfaces;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.SqlServer.Server;

namespace Belranor.AirSuite.Repository.LibraryRepositories
{
    public class CompressorRepository : BaseRepository<Compressor>, ICompressorRepository
    {
        public CompressorRepository(BelranorDataContext context) : base(context) { }
        public CompressorRepository(ApiDataContext context) : base(context) { }

        /// <summary>
        /// Results are untracked, so changing them has no effect on a later SaveChanges; Update
        /// reloads its own tracked copy for that reason.
        /// </summary>
        public override async Task<IList<Compressor>> GetAll()
        {
            var compressors = await Entities
                .Include(p => p.CompressorSpecs)
                .Include(p=>p.Measurements)
                .AsNoTracking()
                .ToListAsync();

            return compressors;
        }

        /// <summary>
        /// Unlike GetAsync, this yields null when no row matches instead of throwing, and it loads
        /// neither specs nor measurements.
        /// </summary>
        public async Task<Compressor> TryGetAsync(Guid id)
        {
            return await Entities.FirstOrDefaultAsync(c => c.Id.Equals(id));
        }

        public async Task<IList<Compressor>> GetAfterDateAsync(DateTime thresholdDate)
        {
            // Only compressors not flagged BelranorAdded and modified at or after the threshold
            // are returned, so a row stamped exactly at the threshold is included.
            var compressors = await Entities.AsNoTracking().Where(x=>x.DateModified >= thresholdDate && x.BelranorAdded == false)
                .Include(p => p.CompressorSpecs)
                .Include(p => p.Measurements)
                .ToListAsync();
            return compressors;
        }

        /// <summary>
        /// Tracked and eager-loaded so Update can change the graph in place; FirstAsync throws
        /// InvalidOperationException when no compressor has this id.
        /// </summary>
        public override async Task<Compressor> GetAsync(object id)
        {
            return await Entities
                .Include(c => c.CompressorSpecs)
                .Include(c => c.Measurements)
                .FirstAsync(c => c.Id.Equals((Guid)id));
        }

        /// <summary>
        /// Any exception, including a missing compressor, is written to debug output and rethrown
        /// unchanged.
        /// </summary>
        public override async Task Update(Compressor entity)
        {
            try
            {
                var c = await GetAsync(entity.Id);
                // SetValues copies only scalar properties, so navigation collections on entity are
                // not carried over here and are reconciled separately below.
                Context.Entry(c).CurrentValues.SetValues(entity);
                // A null incoming specs object leaves the stored specs as they are, rather than
                // clearing them.
                if (entity.CompressorSpecs != null)
                    Context.Entry(c.CompressorSpecs).CurrentValues.SetValues(entity.CompressorSpecs);
                // Deletion runs before additions, so it only scans measurements that were already
                // stored.
                DeleteMeasurements(entity.Measurements, c.Measurements);
                SaveMeasurements(entity.Measurements, c.Measurements, entity.Id);
                // The scalar changes, specs changes, removals and inserts are all committed
                // together in this single save.
                await Context.SaveChangesAsync();
            }
            catch (Exception e)
            {
                System.Diagnostics.Debug.WriteLine(e);
                throw;
            }
        }

        /// <summary>
        /// The stored procedure runs immediately rather than at the next SaveChanges, and the
        /// passed object is then detached so the context stops tracking it.
        /// </summary>
        public override void Delete(Compressor compressor)
        {
            var id = new SqlParameter("@id", compressor.Id);
            Context.Database.ExecuteSqlCommand("exec dbo.[DeleteLibraryCompressor] @id", id);
            Context.Entry(compressor).State = EntityState.Detached;
        }

        /// <summary>
        /// Removes every stored measurement whose Id is absent from the incoming list, from both
        /// the DbSet and the tracked collection. Example: stored {A, B, C} and incoming {A, C, new}
        /// removes only B.
        /// </summary>
        private void DeleteMeasurements(ICollection<CompressorMeasurement> updatedEntity, ICollection<CompressorMeasurement> existingEntity)
        {
            // ToList materialises the matches first, since removing from existingEntity while the
            // lazy Where still enumerates it would throw.
            foreach (var m in existingEntity.Where(x => updatedEntity.All(y => y.Id != x.Id)).ToList())
            {
                ((BelranorDataContext)Context).CompressorPerfMeasurements.Remove(m);
                existingEntity.Remove(m);
            }
        }

        /// <summary>
        /// Inserts incoming measurements that have no stored counterpart and overwrites the values
        /// of those that do. Example: with stored {A, C} and incoming {A, C, X} where X has an
        /// empty Guid, A and C are updated in place and X is given this compressor's id and added,
        /// so the save inserts it.
        /// </summary>
        private void SaveMeasurements(ICollection<CompressorMeasurement> updatedEntity, ICollection<CompressorMeasurement> existingEntity, Guid compressorId)
        {
            foreach (var measurement in updatedEntity)
            {
                var m = existingEntity.FirstOrDefault(x => x.Id == measurement.Id);
                // An empty Guid is treated as new even in the unlikely case a stored row has that
                // Id.
                if (measurement.Id == Guid.Empty || m == null)
                {
                    measurement.CompressorId = compressorId;
                    existingEntity.Add(measurement);
                }
                else
                {
                    Context.Entry(m).CurrentValues.SetValues(measurement);
                }
            }
        }

        /// <summary>
        /// Results are tracked, unlike the untracked date query above.
        /// </summary>
        public async Task<IList<Compressor>> GetBelranorAddedAsync()
        {
            return await Entities.Where(x => x.BelranorAdded)
                .Include(p => p.CompressorSpecs)
                .Include(p => p.Measurements)
                .ToListAsync();
        }

        /// <summary>
        /// The comparison is strictly greater, so a compressor modified exactly at updatedAfter is
        /// excluded, unlike the inclusive &gt;= in GetAfterDateAsync.
        /// </summary>
        public async Task<IList<Compressor>> GetBelranorAddedAsync(DateTime updatedAfter)
        {
            return await Entities.Where(x => x.BelranorAdded && x.DateModified > updatedAfter)
                .Include(p => p.CompressorSpecs)
                .Include(p => p.Measurements)
                .ToListAsync();
        }

        /// <summary>
        /// The compressor row is synced first, then its specs and its measurements, each passed
        /// compressor.Id so they attach to the same compressor.
        /// </summary>
        public override async Task SyncAsync(Compressor compressor)
        {
            var id = new SqlParameter("@id", compressor.Id);
            var UserProfileId = new SqlParameter("@UserProfileId", compressor.UserProfileId);
            var manufacturer = new SqlParameter("@Manufacturer", compressor.Manufacturer);
            var modelNumber = new SqlParameter("@ModelNumber", compressor.ModelNumber);
            var type = new SqlParameter("@Type ", compressor.Type);
            var controlType = new SqlParameter("@ControlType", compressor.ControlType);

            var hasCagiCurve = new SqlParameter("@HasCagiCurve", compressor.HasCagiCurve);
            var hasCustomCurve = new SqlParameter("@HasCustomCurve", compressor.HasCustomCurve);
            var useCagiCurve = new SqlParameter("@UseCagiCurve", compressor.UseCagiCurve);
            var useGenericCurve = new SqlParameter("@UseGenericCurve", compressor.UseGenericCurve);
            var useCustomCurve = new SqlParameter("@UseCustomCurve", compressor.UseCustomCurve);

            var nominalHp = new SqlParameter("@NominalHp", compressor.NominalHp);
            var hasCagiDataSheet = new SqlParameter("@HasCagiDataSheet", compressor.HasCagiDataSheet);
            var powerMeasurementIncludesHp = new SqlParameter("@PowerMeasurementIncludesHp", compressor.PowerMeasurementIncludesHp);

            var stages = new SqlParameter("@Stages", compressor.Stages);
            var belranorAdded = new SqlParameter("@BelranorAdded", compressor.BelranorAdded);
            var dateCreated = new SqlParameter("@dateCreated", compressor.DateCreated);
            var dateModified = new SqlParameter("@dateModified", compressor.DateModified);
            // The exec list passes the variables by position, so their order here must match the
            // procedure's declared parameter order, whatever the SqlParameter names.
            await Context.Database.ExecuteSqlCommandAsync("exec dbo.[SyncCompressor] @id, @UserProfileId, @manufacturer, @modelNumber, @type, @controlType, @hasCagiCurve, @hasCustomCurve, @useCagiCurve, @useGenericCurve, @useCustomCurve, @nominalHp, @hasCagiDataSheet, @powerMeasurementIncludesHp, @stages, @belranorAdded, @dateCreated, @dateModified", id, UserProfileId, manufacturer, modelNumber, type, controlType, hasCagiCurve, hasCustomCurve, useCagiCurve, useGenericCurve, useCustomCurve, nominalHp, hasCagiDataSheet, powerMeasurementIncludesHp, stages, belranorAdded, dateCreated, dateModified);

            await SyncCompressorSpecsAsync(compressor);
            await SyncCompressorMeasurementsAsync(compressor);
        }

        /// <summary>
        /// Sends the single specs object as a one-row table-valued parameter whose columns must
        /// line up, by position and type, with dbo.CompressorSpecsType.
        /// </summary>
        private async Task SyncCompressorSpecsAsync(Compressor compressor)
        {
            SqlMetaData[] tvpSchema = new List<SqlMetaData>(1)
                {
                    new SqlMetaData("Id", SqlDbType.UniqueIdentifier),
                    new SqlMetaData("DateCreated", SqlDbType.DateTime2),
                    new SqlMetaData("RatedPackage", SqlDbType.Decimal, 38, 18),
                    new SqlMetaData("RatedFullLoadAirendPower", SqlDbType.Decimal, 38, 18),
                    new SqlMetaData("MainMotorEfficiency", SqlDbType.Decimal, 38, 18),
                    new SqlMetaData("AuxPower", SqlDbType.Decimal, 38, 18),
                    new SqlMetaData("FanMotorEfficiency", SqlDbType.Decimal, 38, 18),
                    new SqlMetaData("RatedUnloadPower", SqlDbType.Decimal, 38, 18),
                    new SqlMetaData("RatedUnloadPercent", SqlDbType.Decimal, 38, 18),
                    new SqlMetaData("RatedFullLoadPressure", SqlDbType.Decimal, 38, 18),
                    new SqlMetaData("RatedFullLoadCapacity", SqlDbType.Decimal, 38, 18),
                    new SqlMetaData("BlowDownTime", SqlDbType.Decimal, 38, 18),
                    new SqlMetaData("MechanicalDelay", SqlDbType.Decimal, 38, 18),
                    new SqlMetaData("StartsPerHour", SqlDbType.Int),
                    new SqlMetaData("CycleTimeRequired", SqlDbType.Decimal, 38, 18),
                    new SqlMetaData("PowerAt25Capacity", SqlDbType.Decimal, 38, 18),
                    new SqlMetaData("PowerAt50Capacity", SqlDbType.Decimal, 38, 18),
                    new SqlMetaData("PowerAt75Capacity", SqlDbType.Decimal, 38, 18),
                    new SqlMetaData("LoadedPercent", SqlDbType.Decimal, 38, 18),
                    new SqlMetaData("IsKnownRatedPackage", SqlDbType.Bit),
                    new SqlMetaData("AuditCompressor_Id", SqlDbType.UniqueIdentifier),
                    new SqlMetaData("AuditCompressor_AirAuditId", SqlDbType.UniqueIdentifier),
                    new SqlMetaData("SimulatorCagiCompressor_Id", SqlDbType.UniqueIdentifier),
                    new SqlMetaData("SystemCompressor_Id", SqlDbType.UniqueIdentifier),
                    new SqlMetaData("SystemCompressor_SimulatorSystemId", SqlDbType.UniqueIdentifier),
                    new SqlMetaData("Compressor_Id", SqlDbType.UniqueIdentifier)
                }.ToArray();
            var compressorSpecs = new List<SqlDataRecord>();

            // With no specs, the method returns before calling the procedure, so stored specs for
            // this compressor are not touched.
            if (compressor.CompressorSpecs == null) return;

            {
                var record = new SqlDataRecord(tvpSchema);
                record.SetGuid(0, compressor.CompressorSpecs.Id);
                record.SetDateTime(1, compressor.CompressorSpecs.DateCreated);
                record.SetDecimal(2, compressor.CompressorSpecs.RatedPackage);
                record.SetDecimal(3, compressor.CompressorSpecs.RatedFullLoadAirendPower);
                record.SetDecimal(4, compressor.CompressorSpecs.MainMotorEfficiency);
                record.SetDecimal(5, compressor.CompressorSpecs.AuxPower);
                record.SetDecimal(6, compressor.CompressorSpecs.FanMotorEfficiency);
                record.SetDecimal(7, compressor.CompressorSpecs.RatedUnloadPower);
                record.SetDecimal(8, compressor.CompressorSpecs.RatedUnloadPercent);
                record.SetDecimal(9, compressor.CompressorSpecs.RatedFullLoadPressure);
                record.SetDecimal(10, compressor.CompressorSpecs.RatedFullLoadCapacity);
                record.SetDecimal(11, compressor.CompressorSpecs.BlowDownTime);
                record.SetDecimal(12, compressor.CompressorSpecs.MechanicalDelay);
                record.SetInt32(13, compressor.CompressorSpecs.StartsPerHour);
                record.SetDecimal(14, compressor.CompressorSpecs.CycleTimeRequired);
                record.SetDecimal(15, compressor.CompressorSpecs.PowerAt25Capacity);
                record.SetDecimal(16, compressor.CompressorSpecs.PowerAt50Capacity);
                record.SetDecimal(17, compressor.CompressorSpecs.PowerAt75Capacity);
                record.SetDecimal(18, compressor.CompressorSpecs.LoadedPercent);
                record.SetBoolean(19, compressor.CompressorSpecs.IsKnownRatedPackage);
                // Columns 20 to 24 link to other owners and are sent as null; only column 25,
                // Compressor_Id, ties this row to the compressor.
                record.SetDBNull(20);
                record.SetDBNull(21);
                record.SetDBNull(22);
                record.SetDBNull(23);
                record.SetDBNull(24);
                record.SetGuid(25, compressor.Id);
                compressorSpecs.Add(record);
            }

            // The parameter name lacks '@', which SqlClient adds when sending it, so it still
            // binds to @items in the command text.
            var paramCompressorSpecs = new SqlParameter
            {
                SqlDbType = SqlDbType.Structured,
                Direction = ParameterDirection.Input,
                ParameterName = "items",
                TypeName = "[dbo].[CompressorSpecsType]",
                Value = compressorSpecs,
            };

            var compId = new SqlParameter("@CompressorId", compressor.Id);

            // EnsureTransaction runs the call inside a transaction, opening one if none is active.
            await Context.Database.ExecuteSqlCommandAsync(TransactionalBehavior.EnsureTransaction,
                "exec SyncCompressorSpecs @CompressorId, @items",
                compId, paramCompressorSpecs);
        }
        /// <summary>
        /// Sends every measurement as a row of dbo.CompressorMeasurementType, with fields in schema
        /// order.
        /// </summary>
        private async Task SyncCompressorMeasurementsAsync(Compressor compressor)
        {
            SqlMetaData[] tvpSchema = new List<SqlMetaData>(1)
                {
                    new SqlMetaData("Id", SqlDbType.UniqueIdentifier),
                    new SqlMetaData("CompressorId", SqlDbType.UniqueIdentifier),
                    new SqlMetaData("Index", SqlDbType.Int),
                    new SqlMetaData("Name", SqlDbType.NVarChar, 1000),
                    new SqlMetaData("PowerMeasurement", SqlDbType.Decimal, 38, 18),
                    new SqlMetaData("FlowMeasurement", SqlDbType.Decimal, 38, 18),
                    new SqlMetaData("PressureMeasurement", SqlDbType.Decimal, 38, 18),
                    new SqlMetaData("IsDefaultMeasurement", SqlDbType.Bit)
                }.ToArray();
            var measurements = compressor.Measurements.ToList();
            // ADO.NET rejects an empty SqlDataRecord enumeration for a table-valued parameter, so
            // null is passed when there are no measurements, which sends an empty table.
            var compressorMeasurements = measurements.Any() ? new List<SqlDataRecord>() : null;
            foreach (var measurement in measurements)
            {
                var record = new SqlDataRecord(tvpSchema);
                record.SetGuid(0, measurement.Id);
                record.SetGuid(1, measurement.CompressorId);
                record.SetInt32(2, measurement.Index);
                record.SetString(3, measurement.Name);
                record.SetDecimal(4, measurement.PowerMeasurement);
                record.SetDecimal(5, measurement.FlowMeasurement);
                record.SetDecimal(6, measurement.PressureMeasurement);
                record.SetBoolean(7, measurement.IsDefaultMeasurement);
                compressorMeasurements.Add(record);
            }

            var paramCompressorMeasurements = new SqlParameter
            {
                SqlDbType = SqlDbType.Structured,
                Direction = ParameterDirection.Input,
                ParameterName = "items",
                TypeName = "[dbo].[CompressorMeasurementType]",
                Value = compressorMeasurements,
            };

            var compId = new SqlParameter("@CompressorId", compressor.Id);

            await Context.Database.ExecuteSqlCommandAsync(TransactionalBehavior.EnsureTransaction,
                "exec SyncCompressorMeasurements @CompressorId, @items",
                compId, paramCompressorMeasurements);
        }
    }
}
