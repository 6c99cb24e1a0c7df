/*
 * Loads and saves air audits through Entity Framework 6 and SQL Server stored procedures. Reads
 * use the inherited Entities set with eager loading. Writes skip change tracking and call one
 * procedure per part of the audit, sending collections as table-valued parameters built from
 * SqlDataRecord rows. SaveAsync and SyncAsync walk the audit from the shift set down to data file
 * channel headers. The order matters because ids returned by earlier procedures are written back
 * into the model and used as foreign keys by later calls. SaveDataFilesAsync reruns only the audit
 * and data file part of that path.
 */
namespace Belranor.AirSuite.Repository.AuditRepositories
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Entity;
    using System.Data.SqlClient;
    using System.Linq;
    using System.Threading.Tasks;
    using Core.AuditModels;
    using Interfaces;
    using Microsoft.SqlServer.Server;
    using Belranor.AirSuite.Repository.Data;

    /// <summary>
    /// Every write helper goes through the inherited Context, and every read goes through Entities;
    /// the class declares no fields of its own.
    /// </summary>
    public class AirAuditRepository : ChildRepository<AirAudit>, IAirAuditRepository
    {
        /// <summary>
        /// Both constructors only pass the given context on to ChildRepository.
        /// </summary>
        public AirAuditRepository(BelranorDataContext context)
            : base(context)
        {
        }

        public AirAuditRepository(ApiDataContext context)
            : base(context)
        {
        }

        /// <summary>
        /// id must hold a boxed Guid, otherwise the cast fails. Compressors with their specs, the
        /// utility and the site are loaded eagerly; the shift set and data files are not included.
        /// Returns null when no audit has that id.
        /// </summary>
        public async Task<AirAudit> GetAsync(object id)
        {
            return await Entities
                .Where(c => c.Id.Equals((Guid)id))
                .Include(p => p.Compressors.Select(c => c.CompressorSpecs))
                .Include(p => p.Utility)
                .Include(p => p.Site)
                .FirstOrDefaultAsync();
        }

        /// <summary>
        /// Writes a whole audit in dependency order. The shift set goes first because its returned
        /// id becomes the audit's ShiftSetId and the parent key of each shift. The audit row
        /// follows, and its returned id is the key passed to site, utility, compressors and data
        /// files. SaveCompressorsAsync runs before specs and measurements because it fills in ids
        /// for compressors that had Guid.Empty, and those ids go into the child rows. SaveAsync
        /// opens no transaction of its own, so an exception part-way stops the later steps after
        /// earlier calls have already run.
        /// </summary>
        public async Task SaveAsync(AirAudit updated)
        {
            updated.ShiftSet.Id = await SaveShiftSetAsync(updated.ShiftSet);
            // Copied so that SaveAirAuditAsync sends the newly returned shift set id rather than
            // whatever ShiftSetId held before.
            updated.ShiftSetId = updated.ShiftSet.Id;
            await SaveAuditShiftsAsync(updated.ShiftSet.Id, updated.ShiftSet.Shifts);
            updated.Id = await SaveAirAuditAsync(updated);
            // Site and utility are keyed by the audit id passed in, not by their own Id, and the
            // ids these calls return are not stored.
            await SaveSiteAsync(updated.Id, updated.Site);
            await SaveUtilityAsync(updated.Id, updated.Utility);
            await SaveCompressorsAsync(updated.Id, updated.Compressors);
            await SaveCompressorSpecsAsync(updated.Id, updated.Compressors);
            await SaveAuditCompressorMeasurementsAsync(updated.Id, updated.Compressors);
            // Must come before the header loop, because new data files get their Id and AirAuditId
            // here and both are sent with each header.
            await SaveAuditDataFilesAsync(updated.Id, updated.DataFiles);
            // Headers are saved with one procedure call each, and each returned id is written back
            // to its header. Files whose Channels is null are skipped, and DataFiles itself must
            // be non-null at this point.
            foreach (var dataFile in updated.DataFiles.Where(x => x.Channels != null))
            {
                foreach (var header in dataFile.Channels)
                {
                    header.Id = await SaveDataFileChannelHeaderAsync(dataFile.AirAuditId, dataFile.Id, header);
                }
            }
        }

        /// <summary>
        /// Saves one channel header through SaveAuditDataFileChannelHeader and returns the Guid in
        /// the first row of its result. FirstAsync throws if the procedure returns no rows.
        /// </summary>
        private async Task<Guid> SaveDataFileChannelHeaderAsync(Guid auditId, Guid dataFileId, DataFileChannelHeader header)
        {
            SqlParameter id = new SqlParameter("@Id ", header.Id);
            SqlParameter dataFileChannelId = new SqlParameter("@DataFileChannelId", header.DataFileChannelId);
            SqlParameter fileName = new SqlParameter("@FileName", header.FileName);
            SqlParameter channelNumber = new SqlParameter("@ChannelNumber", header.ChannelNumber);
            SqlParameter unitKey = new SqlParameter("@UnitKey", header.UnitKey);
            SqlParameter units = new SqlParameter("@Units", header.Units);
            SqlParameter dataFileIdParam = new SqlParameter("@DataFileId", dataFileId);
            SqlParameter auditIdParam = new SqlParameter("@AuditId", auditId);
            // A SqlParameter whose Value is null is sent as if no value were supplied, so a null
            // ChannelName is turned into an empty string. The sync path instead builds a name from
            // the channel number and units.
            SqlParameter channelName = new SqlParameter("@ChannelName", header.ChannelName ?? string.Empty);
            return await Context.Database
                .SqlQuery<Guid>("exec dbo.[SaveAuditDataFileChannelHeader] @id, @DataFileChannelId, @FileName, @ChannelNumber, @UnitKey, @Units, @DataFileId, @AuditId, @ChannelName", id, dataFileChannelId, fileName, channelNumber, unitKey, units, dataFileIdParam, auditIdParam, channelName).FirstAsync();
        }

        /// <summary>
        /// Sends the Measurements of every compressor in one table-valued parameter to
        /// SaveAuditCompressorMeasurements, keyed by the audit id passed as projectId. Each row
        /// carries both the measurement's CompressorId and the owning compressor's Id, so new
        /// compressors must already have ids from SaveCompressorsAsync. Measurements must be
        /// non-null on every compressor.
        /// </summary>
        private async Task SaveAuditCompressorMeasurementsAsync(Guid projectId, IList<AuditCompressor> compressors)
        {
            // Rows are filled by ordinal, so the order and types here must line up with the server
            // table type: ordinal 0 is Id and ordinal 9 is the audit id. Decimal(38,18) leaves 20
            // digits before the point and 18 after it.
            SqlMetaData[] metaDatas = new List<SqlMetaData>
                {
                    new SqlMetaData("Id", SqlDbType.UniqueIdentifier),
                    new SqlMetaData("Index", SqlDbType.Int),
                    new SqlMetaData("CompressorId", SqlDbType.UniqueIdentifier),
                    new SqlMetaData("Name", SqlDbType.NVarChar, 1000),
                    new SqlMetaData("PowerMeasurement", SqlDbType.Decimal, 38, 18),
                    new SqlMetaData("FlowMeasurement", SqlDbType.Decimal, 38, 18),
                    new SqlMetaData("PressureMeasurement", SqlDbType.Decimal, 38, 18),
                    new SqlMetaData("IsDefaultMeasurement", SqlDbType.Bit),
                    new SqlMetaData("AuditCompressor_Id", SqlDbType.UniqueIdentifier),
                    new SqlMetaData("AuditCompressor_AirAuditId", SqlDbType.UniqueIdentifier),
                }.ToArray();

            // SqlClient rejects a table-valued parameter whose enumeration yields no rows, so the
            // list stays null when there is nothing to send. In that case the loops below add
            // nothing, so Add is never called on null.
            var records = compressors.SelectMany(x => x.Measurements).Any() ? new List<SqlDataRecord>() : null;
            foreach (var compressor in compressors)
            {
                foreach (var measurement in compressor.Measurements)
                {
                    var record = new SqlDataRecord(metaDatas);
                    record.SetGuid(0, measurement.Id);
                    record.SetInt32(1, measurement.Index);
                    record.SetGuid(2, measurement.CompressorId);
                    record.SetString(3, measurement.Name);
                    record.SetDecimal(4, measurement.PowerMeasurement);
                    record.SetDecimal(5, measurement.FlowMeasurement);
                    record.SetDecimal(6, measurement.PressureMeasurement);
                    record.SetBoolean(7, measurement.IsDefaultMeasurement);
                    record.SetGuid(8, compressor.Id);
                    record.SetGuid(9, projectId);
                    records.Add(record);
                }
            }

            // TypeName names the server-side table type the rows are sent as, and the name items
            // binds to @items in the exec text.
            var auditCompressorMeasurementType = new SqlParameter
            {
                SqlDbType = System.Data.SqlDbType.Structured,
                Direction = System.Data.ParameterDirection.Input,
                ParameterName = "items",
                TypeName = "[dbo].[AuditCompressorMeasurementType]",
                Value = records
            };

            var projectIdParameter = new SqlParameter("@ProjectId", projectId);
            // DoNotEnsureTransaction keeps EF from wrapping this command in a transaction of its
            // own. The affected-row count it returns is ignored.
            await Context.Database.ExecuteSqlCommandAsync(TransactionalBehavior.DoNotEnsureTransaction, "exec SaveAuditCompressorMeasurements @ProjectId, @items", projectIdParameter, auditCompressorMeasurementType);
        }

        private async Task<Guid> SaveUtilityAsync(Guid auditId, AuditUtility utility)
        {
            SqlParameter id = new SqlParameter("@id", auditId);
            SqlParameter name = new SqlParameter("@name", utility.Name);
            SqlParameter baseRate = new SqlParameter("@baseRate", utility.BaseRate);
            SqlParameter demandRate = new SqlParameter("@demandRate", utility.DemandRate);

            return await Context.Database
                .SqlQuery<Guid>("exec dbo.[SaveAuditUtility] @id, @name, @baseRate, @demandRate", id, name, baseRate, demandRate)
                .FirstAsync();
        }

        /// <summary>
        /// Follows the same pattern as SaveUtilityAsync: keyed by the audit id and returning the
        /// first Guid of the result.
        /// </summary>
        private async Task<Guid> SaveSiteAsync(Guid auditId, AuditSite site)
        {
            SqlParameter id = new SqlParameter("@id", auditId);
            SqlParameter city = new SqlParameter("@city", site.City);
            SqlParameter elevation = new SqlParameter("@elevation", site.Elevation);
            SqlParameter averageTemperature = new SqlParameter("@averageTemperature", site.AverageTemperature);
            SqlParameter averageHumidity = new SqlParameter("@averageHumidity", site.AverageHumidity);

            return await Context.Database
                .SqlQuery<Guid>("exec dbo.[SaveAuditSite] @id, @city, @elevation, @averageTemperature, @averageHumidity", id, city, elevation, averageTemperature, averageHumidity)
                .FirstAsync();
        }

        /// <summary>
        /// Sends the shift set's current Id and override flag and returns the id the procedure
        /// reports. SaveAsync writes that id back before anything that refers to the set is saved.
        /// </summary>
        private async Task<Guid> SaveShiftSetAsync(ShiftSet shiftSet)
        {
            SqlParameter id = new SqlParameter("@Id", shiftSet.Id);
            SqlParameter isShiftManualOverride = new SqlParameter("@IsShiftManualOverride", shiftSet.IsShiftManualOverride);

            return await Context.Database
                .SqlQuery<Guid>("exec dbo.[SaveAuditShiftSet] @id, @IsShiftManualOverride", id, isShiftManualOverride)
                .FirstAsync();
        }

        /// <summary>
        /// Writes only the scalar audit columns; ShiftSetId must already hold the id from
        /// SaveShiftSetAsync. Both SaveAsync and SaveDataFilesAsync write the returned id back to
        /// the audit before saving its children. Creation and modification dates are not sent here.
        /// </summary>
        private async Task<Guid> SaveAirAuditAsync(AirAudit audit)
        {
            SqlParameter id = new SqlParameter("@Id", audit.Id);
            SqlParameter shiftSetId = new SqlParameter("@ShiftSetId", audit.ShiftSetId);
            SqlParameter isSufficientAuditData = new SqlParameter("@IsSufficientAuditData", audit.IsSufficientAuditData);
            SqlParameter annualHours = new SqlParameter("@AnnualHours", audit.AnnualHours);
            SqlParameter isAuditValidForReporting = new SqlParameter("@IsAuditValidForReporting", audit.IsAuditValidForReporting);

            return await Context.Database.SqlQuery<Guid>("exec dbo.[SaveAudit] @id, @ShiftSetId, @IsSufficientAuditData, @AnnualHours, @IsAuditValidForReporting", id, shiftSetId, isSufficientAuditData, annualHours, isAuditValidForReporting).FirstAsync();
        }

        /// <summary>
        /// Pushes an audit through the Sync procedures, which also take creation and modification
        /// dates, and relies on the ids the model already carries. Unlike SaveAsync, it reads back
        /// no audit, shift set, site or utility id, and it sends site and utility with their own
        /// Id. Compressors and specs reuse the Save helpers, while measurements and channel headers
        /// go as batch sync calls.
        /// </summary>
        public async Task SyncAsync(AirAudit audit)
        {
            // sync shift set before audit
            await SyncAuditShiftSetAsync(audit.ShiftSet);

            // if they are null set (SQL does not allow null)
            if (audit.DateModified.Year < 1975)
            {
                // An unset DateTime reads as year 1, so any year before 1975 counts as unset. For
                // example, 0001-01-01 is replaced with the current UTC time.
                audit.DateModified = DateTime.UtcNow;
            }

            if (audit.DateCreated.Year < 1975)
            {
                audit.DateCreated = DateTime.UtcNow;
            }

            SqlParameter id = new SqlParameter("@Id", audit.Id);
            SqlParameter shiftSetId = new SqlParameter("@ShiftSetId", audit.ShiftSetId);
            SqlParameter isSufficientAuditData = new SqlParameter("@IsSufficientAuditData", audit.IsSufficientAuditData);
            SqlParameter annualHours = new SqlParameter("@AnnualHours", audit.AnnualHours);
            SqlParameter isAuditValidForReporting = new SqlParameter("@IsAuditValidForReporting", audit.IsAuditValidForReporting);
            SqlParameter dateCreated = new SqlParameter("@dateCreated", audit.DateCreated);
            SqlParameter dateModified = new SqlParameter("@dateModified", audit.DateModified);

            // This overload lets EF wrap the call in a transaction when none is open, unlike the
            // table-valued calls that pass DoNotEnsureTransaction. Nothing is read back, so
            // audit.Id must already be the stored key.
            await Context.Database.ExecuteSqlCommandAsync("exec dbo.[SyncAudit] @id, @ShiftSetId, @IsSufficientAuditData, @AnnualHours, @IsAuditValidForReporting, @dateCreated, @dateModified", id, shiftSetId, isSufficientAuditData, annualHours, isAuditValidForReporting, dateCreated, dateModified);

            // Runs before SyncAuditCompressorMeasurementsAsync so that compressors with an empty
            // Id get one before measurement rows are built from compressor.Id.
            await SaveCompressorsAsync(audit.Id, audit.Compressors);
            await SaveCompressorSpecsAsync(audit.Id, audit.Compressors);
            await SyncAuditCompressorMeasurementsAsync(audit.Id, audit.Compressors);

            await SyncAuditSiteAsync(audit.Site);
            await SyncAuditUtilityAsync(audit.Utility);
            // Shifts are synced here; the set they hang on was synced at the top of the method.
            await SyncAuditShiftsAsync(audit.ShiftSet.Id, audit.ShiftSet.Shifts);

            // Data files go through the Save procedure, which fills in ids for new files. The
            // header sync that follows needs those ids.
            await SaveAuditDataFilesAsync(audit.Id, audit.DataFiles);
            await SyncDataFileChannelHeadersAsync(audit.Id, audit.DataFiles);
        }

        /// <summary>
        /// Sends every channel header of every data file in one batch to
        /// SyncDataFileChannelHeaders, where SaveAsync makes one call per header. Headers are
        /// changed in place: a missing ChannelName and a DateCreated before 1753 are replaced
        /// before the row is built, so the model keeps the values that were sent.
        /// </summary>
        private async Task SyncDataFileChannelHeadersAsync(Guid auditId, IList<AuditDataFile> auditDataFiles)
        {
            // Ordinals 7 and 8 take the data file id and the audit id from the loop, not from the
            // header.
            SqlMetaData[] metaDatas = new List<SqlMetaData>
            {
                new SqlMetaData("Id", SqlDbType.UniqueIdentifier),
                new SqlMetaData("DataFileChannelId", SqlDbType.UniqueIdentifier),
                new SqlMetaData("FileName", SqlDbType.NVarChar, 1000),
                new SqlMetaData("ChannelNumber", SqlDbType.Int),
                new SqlMetaData("UnitKey", SqlDbType.NVarChar, 1000),
                new SqlMetaData("Units", SqlDbType.NVarChar, 1000),
                new SqlMetaData("DateCreated", SqlDbType.DateTime2),
                new SqlMetaData("AuditDataFile_Id", SqlDbType.UniqueIdentifier),
                new SqlMetaData("AuditDataFile_AirAuditId", SqlDbType.UniqueIdentifier),
                new SqlMetaData("ChannelName", SqlDbType.NVarChar, 1000),
            }.ToArray();

            // Files with a null Channels collection are skipped here and in the loop. If no
            // headers remain, records stays null because SqlClient refuses an empty row
            // enumeration.
            var records = auditDataFiles.Where(x => x.Channels != null).SelectMany(x => x.Channels).ToList().Any() ? new List<SqlDataRecord>() : null;
            foreach (var dataFile in auditDataFiles.Where(x => x.Channels != null))
            {
                foreach (var header in dataFile.Channels)
                {
                    // For example, channel 3 with Units "psi" and no name becomes "3-psi", and
                    // with null Units it becomes "3-".
                    header.ChannelName = header.ChannelName ?? string.Format("{0}-{1}", header.ChannelNumber, header.Units);
                    var record = new SqlDataRecord(metaDatas);
                    record.SetGuid(0, header.Id);
                    record.SetGuid(1, header.DataFileChannelId);
                    record.SetString(2, header.FileName);
                    record.SetInt32(3, header.ChannelNumber);
                    record.SetString(4, header.UnitKey);
                    record.SetString(5, header.Units);
                    // 1753-01-01 is the lower bound of SQL Server's datetime type. An older value,
                    // such as an unset DateTime with year 1, is raised to that date and stored
                    // back on the header.
                    header.DateCreated = header.DateCreated.Year < 1753 ? new DateTime(1753, 1, 1) : header.DateCreated;
                    record.SetDateTime(6, header.DateCreated);
                    record.SetGuid(7, dataFile.Id);
                    record.SetGuid(8, auditId);
                    record.SetString(9, header.ChannelName);
                    records.Add(record);
                }
            }

            var dataFileChannelHeaderType = new SqlParameter
            {
                SqlDbType = System.Data.SqlDbType.Structured,
                Direction = System.Data.ParameterDirection.Input,
                ParameterName = "items",
                TypeName = "[dbo].[DataFileChannelHeaderType]",
                Value = records
            };

            // The audit id travels as @ProjectId.
            var projectIdParameter = new SqlParameter("@ProjectId", auditId);
            await Context.Database.ExecuteSqlCommandAsync(TransactionalBehavior.DoNotEnsureTransaction, "exec SyncDataFileChannelHeaders @ProjectId, @items", projectIdParameter, dataFileChannelHeaderType);
        }

        /// <summary>
        /// Sends all data files of the audit in one table-valued parameter and reads back one
        /// AuditDataFileMatch per row the procedure returns. Files that had an empty Id then take
        /// the id of the row with the same FileName, and their AirAuditId is set to the audit id. A
        /// null or empty list sends a null table, and the procedure still runs.
        /// </summary>
        private async Task SaveAuditDataFilesAsync(Guid auditId, IList<AuditDataFile> auditDataFiles)
        {
            SqlMetaData[] metaDatas = new List<SqlMetaData>
            {
                new SqlMetaData("Id", SqlDbType.UniqueIdentifier),
                new SqlMetaData("AirAuditId", SqlDbType.UniqueIdentifier),
                new SqlMetaData("FileName", SqlDbType.NVarChar, 1000),
                new SqlMetaData("LogStart", SqlDbType.DateTime2),
                new SqlMetaData("LogEnd", SqlDbType.DateTime2),
                new SqlMetaData("SampleRate", SqlDbType.Int),
                new SqlMetaData("TotalSamples", SqlDbType.Int),
                new SqlMetaData("DateSampleRatePartialHeader",SqlDbType.NVarChar,1000),
                new SqlMetaData("DateCreated", SqlDbType.DateTime2)
            }.ToArray();

            List<SqlDataRecord> records = null;
            if (auditDataFiles != null && auditDataFiles.Any())
            {
                records = new List<SqlDataRecord>();
                foreach (var dataFile in auditDataFiles)
                {
                    var record = new SqlDataRecord(metaDatas);
                    record.SetGuid(0, dataFile.Id);
                    record.SetGuid(1, dataFile.AirAuditId);
                    record.SetString(2, dataFile.FileName);
                    record.SetDateTime(3, dataFile.LogStart);
                    record.SetDateTime(4, dataFile.LogEnd);
                    record.SetInt32(5, dataFile.SampleRate);
                    record.SetInt32(6, dataFile.TotalSamples);
                    // DateSampleRatePartialHeader is the only string in this row that gets an
                    // empty-string fallback.
                    record.SetString(7, dataFile.DateSampleRatePartialHeader ?? string.Empty);
                    // Floors DateCreated at 1753-01-01 on the model itself, the same way the
                    // channel header sync does.
                    dataFile.DateCreated = dataFile.DateCreated.Year < 1753 ? new DateTime(1753, 1, 1) : dataFile.DateCreated;
                    record.SetDateTime(8, dataFile.DateCreated);
                    records.Add(record);
                }
            }

            var auditDataFileType = new SqlParameter
            {
                SqlDbType = System.Data.SqlDbType.Structured,
                Direction = System.Data.ParameterDirection.Input,
                ParameterName = "items",
                TypeName = "[dbo].[AuditDataFileType]",
                Value = records
            };

            var projectIdParameter = new SqlParameter("@ProjectId", auditId);
            // Unlike the other table-valued calls, this one reads a result set, so it uses
            // SqlQuery and materializes the matches before any ids are assigned.
            var matches = await Context.Database.SqlQuery<AuditDataFileMatch>("exec SaveAuditDataFiles @ProjectId, @items", projectIdParameter, auditDataFileType).ToListAsync();
            if (auditDataFiles != null)
            {
                // Only files with Guid.Empty are changed; files that already had an id keep it.
                foreach (var model in auditDataFiles.Where(x => x.Id == Guid.Empty))
                {
                    // First throws InvalidOperationException when no returned row has this
                    // FileName. Two new files with the same name would both receive the id of the
                    // first matching row.
                    var match = matches.First(x => x.FileName == model.FileName);
                    model.Id = match.Id;
                    model.AirAuditId = auditId;
                }
            }
        }

        /// <summary>
        /// Sends every shift of a shift set in one table-valued parameter, and each row is tied to
        /// shiftSetId rather than to any set id on the shift. DateCreated is passed as it is,
        /// without the 1753 floor the sync helpers apply.
        /// </summary>
        private async Task SaveAuditShiftsAsync(Guid shiftSetId, ICollection<Shift> shifts)
        {
            // Column order must match [dbo].[AuditShiftType].
            SqlMetaData[] metaDatas = new List<SqlMetaData>
            {
                new SqlMetaData("Id", SqlDbType.UniqueIdentifier),
                new SqlMetaData("ShiftNumber", SqlDbType.Int),
                new SqlMetaData("HoursPerShift", SqlDbType.Decimal, 38, 18),
                new SqlMetaData("DaysPerWeek", SqlDbType.Decimal, 38, 18),
                new SqlMetaData("WeeksPerYear", SqlDbType.Decimal, 38, 18),
                new SqlMetaData("DateCreated", SqlDbType.DateTime2),
                new SqlMetaData("ShiftSet_Id", SqlDbType.UniqueIdentifier)
            }.ToArray();

            List<SqlDataRecord> records = null;
            // A null or empty collection leaves records null, so the procedure gets no rows
            // instead of an empty table that SqlClient would reject.
            if (shifts != null && shifts.Any())
            {
                records = new List<SqlDataRecord>();
                foreach (var shift in shifts)
                {
                    var record = new SqlDataRecord(metaDatas);
                    record.SetGuid(0, shift.Id);
                    record.SetInt32(1, shift.ShiftNumber);
                    record.SetDecimal(2, shift.HoursPerShift);
                    record.SetDecimal(3, shift.DaysPerWeek);
                    record.SetDecimal(4, shift.WeeksPerYear);
                    record.SetDateTime(5, shift.DateCreated);
                    record.SetGuid(6, shiftSetId);
                    records.Add(record);
                }
            }

            var auditShiftType = new SqlParameter
            {
                SqlDbType = System.Data.SqlDbType.Structured,
                Direction = System.Data.ParameterDirection.Input,
                ParameterName = "items",
                TypeName = "[dbo].[AuditShiftType]",
                Value = records
            };

            var shiftSetIdParameter = new SqlParameter("@shiftSetId", shiftSetId);
            await Context.Database.ExecuteSqlCommandAsync(TransactionalBehavior.DoNotEnsureTransaction, "exec SaveAuditShifts @shiftSetId, @items", shiftSetIdParameter, auditShiftType);
        }

        /// <summary>
        /// Builds the same rows as SaveAuditShiftsAsync and differs only in calling
        /// SyncAuditShifts.
        /// </summary>
        private async Task SyncAuditShiftsAsync(Guid shiftSetId, ICollection<Shift> shifts)
        {
            SqlMetaData[] metaDatas = new List<SqlMetaData>
            {
                new SqlMetaData("Id", SqlDbType.UniqueIdentifier),
                new SqlMetaData("ShiftNumber", SqlDbType.Int),
                new SqlMetaData("HoursPerShift", SqlDbType.Decimal, 38, 18),
                new SqlMetaData("DaysPerWeek", SqlDbType.Decimal, 38, 18),
                new SqlMetaData("WeeksPerYear", SqlDbType.Decimal, 38, 18),
                new SqlMetaData("DateCreated", SqlDbType.DateTime2),
                new SqlMetaData("ShiftSet_Id", SqlDbType.UniqueIdentifier)
            }.ToArray();

            List<SqlDataRecord> records = null;
            if (shifts != null && shifts.Any())
            {
                records = new List<SqlDataRecord>();
                foreach (var shift in shifts)
                {
                    var record = new SqlDataRecord(metaDatas);
                    record.SetGuid(0, shift.Id);
                    record.SetInt32(1, shift.ShiftNumber);
                    record.SetDecimal(2, shift.HoursPerShift);
                    record.SetDecimal(3, shift.DaysPerWeek);
                    record.SetDecimal(4, shift.WeeksPerYear);
                    record.SetDateTime(5, shift.DateCreated);
                    record.SetGuid(6, shiftSetId);
                    records.Add(record);
                }
            }

            var auditShiftType = new SqlParameter
            {
                SqlDbType = System.Data.SqlDbType.Structured,
                Direction = System.Data.ParameterDirection.Input,
                ParameterName = "items",
                TypeName = "[dbo].[AuditShiftType]",
                Value = records
            };

            var shiftSetIdParameter = new SqlParameter("@shiftSetId", shiftSetId);
            await Context.Database.ExecuteSqlCommandAsync(TransactionalBehavior.DoNotEnsureTransaction, "exec SyncAuditShifts @shiftSetId, @items", shiftSetIdParameter, auditShiftType);
        }

        /// <summary>
        /// Syncs the shift set row under its own Id. SyncAsync calls this first, before the audit
        /// sync that refers to ShiftSetId. DateCreated is floored at 1753-01-01 and written back to
        /// the model before it is sent.
        /// </summary>
        private async Task SyncAuditShiftSetAsync(ShiftSet shiftSet)
        {
            SqlParameter id = new SqlParameter("@id", shiftSet.Id);
            SqlParameter isShiftManualOverride = new SqlParameter("@IsShiftManualOverride", shiftSet.IsShiftManualOverride);
            shiftSet.DateCreated = shiftSet.DateCreated.Year < 1753 ? new DateTime(1753, 1, 1) : shiftSet.DateCreated;
            SqlParameter dateCreated = new SqlParameter("@dateCreated", shiftSet.DateCreated);

            await Context.Database.ExecuteSqlCommandAsync("exec dbo.[SyncAuditShiftSet] @id, @IsShiftManualOverride, @dateCreated", id, isShiftManualOverride, dateCreated);
        }

        /// <summary>
        /// Keyed by the utility's own Id, unlike SaveUtilityAsync, which sends the audit id. A null
        /// Name goes as an empty string, and DateCreated is floored at 1753-01-01 on the model
        /// before it is sent.
        /// </summary>
        private async Task SyncAuditUtilityAsync(AuditUtility utility)
        {
            SqlParameter id = new SqlParameter("@id", utility.Id);
            SqlParameter name = new SqlParameter("@Name", utility.Name ?? string.Empty);
            SqlParameter baseRate = new SqlParameter("@BaseRate", utility.BaseRate);
            SqlParameter demandRate = new SqlParameter("@DemandRate", utility.DemandRate);
            utility.DateCreated = utility.DateCreated.Year < 1753 ? new DateTime(1753, 1, 1) : utility.DateCreated;
            SqlParameter dateCreated = new SqlParameter("@dateCreated", utility.DateCreated);

            await Context.Database.ExecuteSqlCommandAsync("exec dbo.[SyncAuditUtility] @id, @name, @baseRate, @demandRate, @dateCreated", id, name, baseRate, demandRate, dateCreated);
        }

        /// <summary>
        /// Works like the utility sync: it uses the site's own Id, floors DateCreated on the model
        /// and reads no result. City gets no null fallback here.
        /// </summary>
        private async Task SyncAuditSiteAsync(AuditSite site)
        {
            SqlParameter id = new SqlParameter("@id", site.Id);
            SqlParameter city = new SqlParameter("@City", site.City);
            SqlParameter elevation = new SqlParameter("@Elevation", site.Elevation);
            SqlParameter averageTemperature = new SqlParameter("@AverageTemperature", site.AverageTemperature);
            SqlParameter averageHumidity = new SqlParameter("@AverageHumidity", site.AverageHumidity);
            site.DateCreated = site.DateCreated.Year < 1753 ? new DateTime(1753, 1, 1) : site.DateCreated;
            SqlParameter dateCreated = new SqlParameter("@dateCreated", site.DateCreated);

            await Context.Database.ExecuteSqlCommandAsync("exec dbo.[SyncAuditSite] @id, @city, @elevation, @averageTemperature, @averageHumidity, @dateCreated", id, city, elevation, averageTemperature, averageHumidity, dateCreated);
        }

        /// <summary>
        /// Sends all compressors of an audit in one table-valued parameter. Each compressor whose
        /// Id was Guid.Empty then gets the id from the result row with the same Index, and its
        /// AirAuditId is set. Index therefore has to tell new compressors apart. compressors must
        /// not be null; an empty list sends a null table and assigns nothing.
        /// </summary>
        public async Task SaveCompressorsAsync(Guid projectId, IList<AuditCompressor> compressors)
        {
            // Ordinal 1 carries the audit id from projectId, not the compressor's own AirAuditId.
            // Ordinal 23 carries Index, which is the key used to match the returned ids.
            SqlMetaData[] metaDatas = new List<SqlMetaData>
            {
                new SqlMetaData("Id", SqlDbType.UniqueIdentifier),
                new SqlMetaData("AirAuditId", SqlDbType.UniqueIdentifier),
                new SqlMetaData("Name", SqlDbType.NVarChar, 1000),
                new SqlMetaData("manufacturer", SqlDbType.NVarChar, 1000),
                new SqlMetaData("modelNumber", SqlDbType.NVarChar, 1000),
                new SqlMetaData("type", SqlDbType.NVarChar, 1000),
                new SqlMetaData("powerMeasurementIncludesHp", SqlDbType.Bit),
                new SqlMetaData("stages", SqlDbType.Int),
                new SqlMetaData("IsStandby", SqlDbType.Bit),
                new SqlMetaData("controlType", SqlDbType.NVarChar, 1000),
                new SqlMetaData("coolingType", SqlDbType.NVarChar, 1000),
                new SqlMetaData("nominalHp", SqlDbType.Decimal, 38, 18),
                new SqlMetaData("hasCagiCurve", SqlDbType.Bit),
                new SqlMetaData("hasCustomCurve", SqlDbType.Bit),
                new SqlMetaData("useCagiCurve", SqlDbType.Bit),
                new SqlMetaData("useGenericCurve", SqlDbType.Bit),
                new SqlMetaData("useCustomCurve", SqlDbType.Bit),
                new SqlMetaData("PowerChannelId", SqlDbType.UniqueIdentifier),
                new SqlMetaData("PowerReadingIncludesFanAuxPower", SqlDbType.Bit),
                new SqlMetaData("PowerDataFileVolts", SqlDbType.Decimal, 38, 18),
                new SqlMetaData("PowerDataFilePowerFactor", SqlDbType.Decimal, 38, 18),
                new SqlMetaData("PressureChannelId", SqlDbType.UniqueIdentifier),
                new SqlMetaData("DateCreated", SqlDbType.DateTime2),
                new SqlMetaData("Index", SqlDbType.Int)
            }.ToArray();

            var records = compressors.Any() ? new List<SqlDataRecord>() : null;
            foreach (var compressor in compressors)
            {
                var record = new SqlDataRecord(metaDatas);
                record.SetGuid(0, compressor.Id);
                record.SetGuid(1, projectId);
                record.SetString(2, compressor.Name);
                record.SetString(3, compressor.Manufacturer);
                record.SetString(4, compressor.ModelNumber);
                record.SetString(5, compressor.Type);
                record.SetBoolean(6, compressor.PowerMeasurementIncludesHp);
                record.SetInt32(7, compressor.Stages);
                record.SetBoolean(8, compressor.IsStandby);
                record.SetString(9, compressor.ControlType);
                // CoolingType is the only compressor string that gets an empty-string fallback.
                record.SetString(10, compressor.CoolingType ?? string.Empty);
                record.SetDecimal(11, compressor.NominalHp);
                record.SetBoolean(12, compressor.HasCagiCurve);
                record.SetBoolean(13, compressor.HasCustomCurve);
                record.SetBoolean(14, compressor.UseCagiCurve);
                record.SetBoolean(15, compressor.UseGenericCurve);
                record.SetBoolean(16, compressor.UseCustomCurve);
                record.SetGuid(17, compressor.PowerChannelId);
                record.SetBoolean(18, compressor.PowerReadingIncludesFanAuxPower);
                record.SetDecimal(19, compressor.PowerDataFileVolts);
                record.SetDecimal(20, compressor.PowerDataFilePowerFactor);
                record.SetGuid(21, compressor.PressureChannelId);
                record.SetDateTime(22, compressor.DateCreated);
                record.SetInt32(23, compressor.Index);
                records.Add(record);
            }

            var auditCompressorType = new SqlParameter
            {
                SqlDbType = SqlDbType.Structured,
                Direction = System.Data.ParameterDirection.Input,
                ParameterName = "items",
                TypeName = "[dbo].[AuditCompressorType]",
                Value = records
            };

            var projectIdParameter = new SqlParameter("@ProjectId", projectId);
            // The matches are read fully before any compressor is changed, so the loop below works
            // on a finished list.
            var matches = await Context.Database.SqlQuery<AuditCompressorMatch>("exec SaveAuditCompressors @ProjectId, @items", projectIdParameter, auditCompressorType).ToListAsync();
            foreach (var auditCompressor in compressors.Where(x => x.Id == Guid.Empty))
            {
                // For example, a new compressor with Index 2 takes the Id of the returned row
                // whose Index is 2. First throws if no row has that Index.
                var id = matches.First(x => x.Index == auditCompressor.Index);
                auditCompressor.Id = id.Id;
                auditCompressor.AirAuditId = projectId;
            }
        }

        /// <summary>
        /// Sends the specs of each compressor that has them, one row per compressor, linked to the
        /// compressor by its Id and to the audit by projectId. Compressors with null
        /// CompressorSpecs are skipped, and if none have specs the table is null.
        /// SaveCompressorsAsync must have run first so that new compressors already carry ids.
        /// </summary>
        private async Task SaveCompressorSpecsAsync(Guid projectId, IList<AuditCompressor> compressors)
        {
            SqlMetaData[] metaDatas = new List<SqlMetaData>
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
                new SqlMetaData("Compressor_Id", SqlDbType.UniqueIdentifier),
            }.ToArray();

            var records = compressors.Any(x => x.CompressorSpecs != null) ? new List<SqlDataRecord>() : null;
            foreach (var compressor in compressors)
            {
                if (compressor.CompressorSpecs != null)
                {
                    var record = new SqlDataRecord(metaDatas);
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

                    record.SetGuid(20, compressor.Id);
                    record.SetGuid(21, projectId); // airaudit ID
                    // The last four ordinals link specs to other kinds of owner. They are sent as
                    // NULL because these specs hang on an audit compressor.
                    record.SetDBNull(22);
                    record.SetDBNull(23);
                    record.SetDBNull(24);
                    record.SetDBNull(25);

                    records.Add(record);
                }
            }

            var auditCompressorSpecsType = new SqlParameter
            {
                SqlDbType = SqlDbType.Structured,
                Direction = System.Data.ParameterDirection.Input,
                ParameterName = "items",
                TypeName = "[dbo].[CompressorSpecsType]",
                Value = records
            };

            var projectIdParameter = new SqlParameter("@ProjectId", projectId);
            await Context.Database.ExecuteSqlCommandAsync(TransactionalBehavior.DoNotEnsureTransaction, "exec SaveAuditCompressorSpecs @ProjectId, @items", projectIdParameter, auditCompressorSpecsType);
        }

        /// <summary>
        /// Uses the same row layout as SaveAuditCompressorMeasurementsAsync, but reads
        /// AuditMeasurements instead of Measurements and calls SyncAuditCompressorMeasurements.
        /// AuditMeasurements must be non-null on every compressor.
        /// </summary>
        private async Task SyncAuditCompressorMeasurementsAsync(Guid projectId, IList<AuditCompressor> compressors)
        {
            SqlMetaData[] metaDatas = new List<SqlMetaData>
                {
                    new SqlMetaData("Id", SqlDbType.UniqueIdentifier),
                    new SqlMetaData("Index", SqlDbType.Int),
                    new SqlMetaData("CompressorId", SqlDbType.UniqueIdentifier),
                    new SqlMetaData("Name", SqlDbType.NVarChar, 1000),
                    new SqlMetaData("PowerMeasurement", SqlDbType.Decimal, 38, 18),
                    new SqlMetaData("FlowMeasurement", SqlDbType.Decimal, 38, 18),
                    new SqlMetaData("PressureMeasurement", SqlDbType.Decimal, 38, 18),
                    new SqlMetaData("IsDefaultMeasurement", SqlDbType.Bit),
                    new SqlMetaData("AuditCompressor_Id", SqlDbType.UniqueIdentifier),
                    new SqlMetaData("AuditCompressor_AirAuditId", SqlDbType.UniqueIdentifier),
                }.ToArray();

            var records = compressors.SelectMany(x => x.AuditMeasurements).ToList().Any() ? new List<SqlDataRecord>() : null;
            foreach (var compressor in compressors)
            {
                foreach (var measurement in compressor.AuditMeasurements)
                {
                    var record = new SqlDataRecord(metaDatas);
                    record.SetGuid(0, measurement.Id);
                    record.SetInt32(1, measurement.Index);
                    record.SetGuid(2, measurement.CompressorId);
                    record.SetString(3, measurement.Name);
                    record.SetDecimal(4, measurement.PowerMeasurement);
                    record.SetDecimal(5, measurement.FlowMeasurement);
                    record.SetDecimal(6, measurement.PressureMeasurement);
                    record.SetBoolean(7, measurement.IsDefaultMeasurement);
                    record.SetGuid(8, compressor.Id);
                    record.SetGuid(9, projectId);
                    records.Add(record);
                }
            }

            var auditCompressorMeasurementType = new SqlParameter
            {
                SqlDbType = System.Data.SqlDbType.Structured,
                Direction = System.Data.ParameterDirection.Input,
                ParameterName = "items",
                TypeName = "[dbo].[AuditCompressorMeasurementType]",
                Value = records
            };

            var projectIdParameter = new SqlParameter("@ProjectId", projectId);
            await Context.Database.ExecuteSqlCommandAsync(TransactionalBehavior.DoNotEnsureTransaction, "exec SyncAuditCompressorMeasurements @ProjectId, @items", projectIdParameter, auditCompressorMeasurementType);
        }

        /// <summary>
        /// Returns the audits whose DateModified is on or after thresholdDate, with the bound
        /// included. They are not tracked, so changing them does not mark anything for saving
        /// through the context. Compressors with specs and data files with channels are loaded;
        /// site, utility and shift set are not. When nothing matches, the result is an empty list.
        /// </summary>
        public async Task<IList<AirAudit>> GetAfterDateAsync(DateTime thresholdDate)
        {
            return
                await
                    Entities.AsNoTracking()
                        .Where(x => x.DateModified >= thresholdDate)
                        .Include(p => p.Compressors.Select(c => c.CompressorSpecs))
                        .Include(p => p.DataFiles.Select(c => c.Channels))
                        .ToListAsync();
        }

        /// <summary>
        /// Rewrites only the audit row, its data files and their channel headers, in the same order
        /// as the end of SaveAsync. ShiftSetId is sent as the audit already holds it, since the
        /// shift set is not saved here.
        /// </summary>
        public async Task SaveDataFilesAsync(AirAudit updated)
        {
            updated.Id = await SaveAirAuditAsync(updated);
            await SaveAuditDataFilesAsync(updated.Id, updated.DataFiles);
            foreach (var dataFile in updated.DataFiles.Where(x => x.Channels != null))
            {
                foreach (var header in dataFile.Channels)
                {
                    header.Id = await SaveDataFileChannelHeaderAsync(dataFile.AirAuditId, dataFile.Id, header);
                }
            }
        }
    }
}
