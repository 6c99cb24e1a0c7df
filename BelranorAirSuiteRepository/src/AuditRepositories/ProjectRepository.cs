/*
 * Reads and writes projects for the air-audit data model through Entity Framework 6, mixing LINQ
 * queries on the Project set with stored procedures and raw SQL sent through Context.Database.
 * Reads return either bare project rows or, in GetAsync, a detached graph of audit, calculator and
 * simulator children whose collections are then sorted by their index fields. Writes follow two
 * paths. The Save methods pass the project, customer and contacts to SaveProject-style procedures
 * and hand the air audit to the injected audit repository. The Sync methods rewrite a whole
 * project graph, deleting the project's simulators and rebuilding each one from table-valued
 * parameters made of SqlDataRecord rows, with every step awaited in turn so call order decides
 * which rows exist when the next procedure runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Data.SqlClient;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.ApplicationInsights;
using Microsoft.SqlServer.Server;
using Belranor.AirSuite.Core;
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Core.BaseModels;
using Belranor.AirSuite.Core.CalculatorModels;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Core.Simulators;
using Belranor.AirSuite.Core.Simulators.SystemComparisons;
using Belranor.AirSuite.Core.Sync;
using Belranor.AirSuite.Repository.Data;
using Belranor.AirSuite.Repository.Interfaces;
using Belranor.AirSuite.Core.Projects;
using Belranor.AirSuite.Core.SimulatorModels;
using Belranor.AirSuite.Core.SimulatorModels.SystemComparisons;

namespace Belranor.AirSuite.Repository.AuditRepositories
{
    /// <summary>
    /// Extends the generic base repository, which supplies the Context and Entities members used
    /// below. Most write paths bypass change tracking and go straight to stored procedures through
    /// Context.Database.
    /// </summary>
    public class ProjectRepository : BaseRepository<Project>, IProjectRepository
    {
        /// <summary>
        /// Receives the project's AirAudit in UpdateAsync, SyncAsync, SyncFullAsync and
        /// SaveDataFilesAsync; no method of this class writes audit rows itself.
        /// </summary>
        private readonly IAirAuditRepository _airAuditRepository;
        /// <summary>
        /// Used only by SyncFullAsync, which hands it each simulator; SyncAsync instead writes
        /// simulators with the private methods of this class.
        /// </summary>
        private readonly ISimulatorRepository _simulatorRepository;

        /// <summary>
        /// Static, so one TelemetryClient is shared by every repository instance once the Telemetry
        /// property has created it.
        /// </summary>
        private static TelemetryClient _telemetry;

        /// <summary>
        /// Both constructors store the same two collaborators and differ only in the context type
        /// given to the base class; GetAllHeadersAsync depends on which one was used.
        /// </summary>
        public ProjectRepository(
            BelranorDataContext context,
            IAirAuditRepository airAuditRepository,
            ISimulatorRepository simulatorRepository) : base(context)
        {
            this._airAuditRepository = airAuditRepository;
            _simulatorRepository = simulatorRepository;
        }

        public ProjectRepository(
            ApiDataContext context,
            IAirAuditRepository airAuditRepository,
            ISimulatorRepository simulatorRepository) : base(context)
        {
            this._airAuditRepository = airAuditRepository;
            _simulatorRepository = simulatorRepository;
        }

        /// <summary>
        /// Runs the GetProjectsByDistributor procedure and lets EF map each result row onto T by
        /// matching column names to property names, so T decides which columns the caller sees.
        /// Rows from Database.SqlQuery are never tracked by the context.
        /// </summary>
        public async Task<IList<T>> GetByVendorAsync<T>(int distributorId)
        {
            var distributorIdParam = new SqlParameter("@DistributorId", distributorId);

            // The query is only sent when ToListAsync enumerates it, and the placeholder in the
            // text must match the parameter name @DistributorId.
            return await this.Context.Database
                .SqlQuery<T>("exec dbo.[GetProjectsByDistributor] @DistributorId", distributorIdParam)
                .ToListAsync();
        }

        /// <summary>
        /// Returns tracked Project rows with no navigation properties included; an unknown user
        /// yields an empty list rather than null.
        /// </summary>
        public async Task<IList<Project>> GetByUserAsync(Guid userProfileId)
        {
            return await Entities.Where(p => p.UserProfileId == userProfileId).ToListAsync();
        }

        /// <summary>
        /// Returns null, not an exception, when no project has this Id. The result is tracked, so
        /// edits to it are saved by a later SaveChanges on the same context.
        /// </summary>
        public async Task<Project> TryGetAsync(Guid id)
        {
            return await Entities.FirstOrDefaultAsync(c => c.Id.Equals(id));
        }

        /// <summary>
        /// Takes the first column of the procedure's first row as the answer. FirstAsync throws
        /// InvalidOperationException if the procedure returns no rows, so it has to produce a row
        /// for every call.
        /// </summary>
        public async Task<bool> IsProjectOwnedByUserAsync(string objectId, Guid projectId)
        {
            var objectIdParam = new SqlParameter("@objectId", objectId);
            var projectIdParam = new SqlParameter("@projectId", projectId);

            return await this.Context.Database
                .SqlQuery<bool>("exec dbo.[IsProjectOwnedByUser] @objectId, @projectId", objectIdParam, projectIdParam)
                .FirstAsync();
        }

        /// <summary>
        /// Loads one full project graph in a single query, detached by AsNoTracking so the
        /// in-memory re-sorting below is never written back. The id must be a boxed Guid, since the
        /// unboxing cast throws InvalidCastException for any other type, and FirstAsync throws
        /// InvalidOperationException when no project matches.
        /// </summary>
        public override async Task<Project> GetAsync(object id)
        {
            // Each Include path names every level it needs, because Include loads only the
            // navigations it lists: audit data files, compressors, utility and site, calculator
            // inputs and outputs, and all three simulator kinds. A SQL query without ORDER BY
            // gives no order to the loaded collections, which is why the loops after the query
            // sort each child list.
            var project = await Entities.Where(c => c.Id.Equals((Guid)id))
                .AsNoTracking()
                .Include(p => p.AirAudit.DataFiles.Select(c => c.Channels))
                .Include(p => p.AirAudit.Compressors.Select(c => c.AuditMeasurements))
                .Include(p => p.AirAudit.Compressors.Select(c => c.CompressorSpecs))
                .Include(p => p.AirAudit.Utility)
                .Include(p => p.AirAudit.Site)
                .Include(p => p.Calculators.Select(x => x.Inputs))
                .Include(p => p.Calculators.Select(x => x.Outputs))
                .Include(p => p.Simulators.Select(x => x.SystemComparison.Systems.Select(y => y.Compressors.Select(c => c.CompressorSpecs))))
                .Include(p => p.Simulators.Select(x => x.BasicComparison.Compressors.Select(c => c.CompressorSpecs)))
                .Include(p => p.Simulators.Select(x => x.BasicComparison.Compressors.Select(c => c.SimulatorMeasurements)))
                .Include(p => p.Simulators.Select(x => x.ControlComparison.Controls))
                .Include(p => p.ProjectUserStatus)
                .FirstAsync();
            
            // Explicitly sort all compressors by their index, just in case they are out of order.
            foreach (var basicComparisonSim in project.Simulators.Where(x => x.BasicComparison != null))
            {
                // OrderBy is stable and builds a new list that replaces the loaded collection. For
                // example, compressors with CompressorIndex 2, 0, 1 come back as 0, 1, 2, and two
                // compressors with the same index keep their loaded order.
                basicComparisonSim.BasicComparison.Compressors = basicComparisonSim.BasicComparison.Compressors.OrderBy(x => x.CompressorIndex).ToList();
                
                // Explicitly sort all compressor measurements by their index, just in case they are out of order.
                foreach (var compressor in basicComparisonSim.BasicComparison.Compressors)
                {
                    // A null or empty Measurements list is left as it is rather than replaced with
                    // a sorted copy.
                    if (compressor.Measurements != null && compressor.Measurements.Any())
                    {
                        compressor.Measurements = compressor.Measurements.OrderBy(x => x.Index).ToList();
                    }
                }
            }
            
            // Controls are put in ControlIndex order. Unlike the measurements above, there is no
            // null check, so a loaded ControlComparison is expected to carry a Controls
            // collection.
            foreach (var controlSim in project.Simulators.Where(x => x.ControlComparison != null))
            {
                controlSim.ControlComparison.Controls = controlSim.ControlComparison.Controls.OrderBy(x => x.ControlIndex).ToList();
            }

            foreach (var systemComparisonSim in project.Simulators.Where(x => x.SystemComparison != null))
            {
                // Systems, then each system's compressors and shifts, are sorted by their own
                // Index fields. ShiftSet is read without a check, so every loaded system is
                // expected to have one.
                systemComparisonSim.SystemComparison.Systems = systemComparisonSim.SystemComparison.Systems.OrderBy(x => x.Index).ToList();

                foreach (var system in systemComparisonSim.SystemComparison.Systems)
                {
                    system.Compressors = system.Compressors.OrderBy(x => x.Index).ToList();
                    system.ShiftSet.Shifts = system.ShiftSet.Shifts.OrderBy(x => x.Index).ToList();
                }
            }

            // Because the graph is detached, calling SaveChanges on the context does not persist
            // edits made to it; the write methods of this class send values through stored
            // procedures instead.
            return project;
        }

        /// <summary>
        /// Returns null when the procedure yields no row, because FirstOrDefaultAsync is used here
        /// instead of FirstAsync.
        /// </summary>
        public async Task<ProjectTypeSummary> GetProjectTypeSummaryAsync(Guid projectId)
        {
            var projectIdParam = new SqlParameter("@projectId", projectId);

            return await this.Context.Database
                .SqlQuery<ProjectTypeSummary>("exec dbo.[GetProjectTypeSummary] @projectId", projectIdParam)
                .FirstOrDefaultAsync();
        }

        /// <summary>
        /// Creates the shared client on first read and reuses it afterwards;
        /// SyncSystemCompressorsAsync is the only reader.
        /// </summary>
        private static TelemetryClient Telemetry => _telemetry ?? (_telemetry = new TelemetryClient());
    
        /// <summary>
        /// Writes the project row first, then the audit through the audit repository, then contacts
        /// and customer, each keyed by project.Id. The steps are awaited one after another and no
        /// transaction is opened here, so a failure part-way leaves the earlier writes in place.
        /// Simulators and calculators on the project are not written by this method.
        /// </summary>
        public override async Task UpdateAsync(Project project)
        {
            await SaveProjectAsync(project);
            await _airAuditRepository.SaveAsync(project.AirAudit);
            await SaveContactsAsync(project.Id, project.Contacts);
            await SaveProjectCustomerAsync(project.Id, project.ProjectCustomer);
        }

        /// <summary>
        /// Sends the customer keyed by the project's Id, whereas SyncProjectCustomerAsync uses the
        /// customer's own Id. Every optional text field is sent as an empty string when null; Name
        /// is passed through as it is.
        /// </summary>
        private async Task SaveProjectCustomerAsync(Guid projectId, ProjectCustomer projectCustomer)
        {
            var projectIdParam = new SqlParameter("@Id", projectId);
            var customerNameParam = new SqlParameter("@Name", projectCustomer.Name);
            var websiteParam = new SqlParameter("@Website", projectCustomer.Website ?? string.Empty);
            var phoneNumberParam = new SqlParameter("@PhoneNumber", projectCustomer.PhoneNumber ?? string.Empty);
            var addressParam = new SqlParameter("@Address", projectCustomer.Address ?? string.Empty);
            var cityParam = new SqlParameter("@City", projectCustomer.City ?? string.Empty);
            var stateParam = new SqlParameter("@State", projectCustomer.State ?? string.Empty);
            var postalCodeParam = new SqlParameter("@PostalCode", projectCustomer.PostalCode ?? string.Empty);

            // The values are positional in the EXEC text, so the order of the placeholders decides
            // which procedure argument each value fills.
            await this.Context.Database
                .ExecuteSqlCommandAsync("exec dbo.[SaveProjectCustomer] @Id, @Name, @Website, @PhoneNumber, @Address, @City, @State, @PostalCode",
                    projectIdParam, customerNameParam, websiteParam, phoneNumberParam, addressParam, cityParam, stateParam,
                    postalCodeParam);
        }

        /// <summary>
        /// Sends all contacts in one table-valued parameter. The column order must match
        /// dbo.ProjectContactType, because SqlDataRecord values are set by ordinal position.
        /// </summary>
        private async Task SaveContactsAsync(Guid projectId, ICollection<ProjectContact> contacts)
        {
            // Ordinals 0 to 5 in this list are the positions used by the Set calls below, so
            // adding a column means changing both this list and the table type.
            var contactSchema = new List<SqlMetaData>(1)
            {
                new SqlMetaData("Id", SqlDbType.UniqueIdentifier),
                new SqlMetaData("ProjectId ", SqlDbType.UniqueIdentifier),
                new SqlMetaData("Name ", SqlDbType.NVarChar, 1000),
                new SqlMetaData("PhoneNumber ", SqlDbType.NVarChar, 1000),
                new SqlMetaData("Email ", SqlDbType.NVarChar, 1000),
                new SqlMetaData("DateCreated ", SqlDbType.DateTime2)
            }.ToArray();

            // SqlClient rejects an empty SqlDataRecord list for a structured parameter and expects
            // null for zero rows, so the list is created only when there is at least one contact.
            // With no contacts the loop never runs, so Add is never reached on the null list.
            var contactTable = contacts.Any() ? new List<SqlDataRecord>() : null;

            foreach (var contact in contacts)
            {
                // Each row is built from the shared schema array, so every row has the same six
                // columns in the same order.
                var tableRow = new SqlDataRecord(contactSchema);

                tableRow.SetGuid(0, contact.Id);
                // Every row carries the projectId argument rather than any project reference held
                // on the contact object.
                tableRow.SetGuid(1, projectId);
                tableRow.SetString(2, contact.Name ?? string.Empty);
                tableRow.SetString(3, contact.PhoneNumber ?? string.Empty);
                tableRow.SetString(4, contact.Email ?? string.Empty);
                tableRow.SetDateTime(5, contact.DateCreated);

                contactTable.Add(tableRow);
            }

            // Structured marks a table-valued parameter, and TypeName must name the user-defined
            // table type the procedure declares for @items.
            var pContactTable = new SqlParameter
            {
                SqlDbType = SqlDbType.Structured,
                Direction = ParameterDirection.Input,
                ParameterName = "items",
                TypeName = "[dbo].[ProjectContactType]",
                Value = contactTable,
            };

            // Only @items is passed, so the project Id reaches the procedure only inside the rows.
            // When contacts is empty, the null table carries no project Id at all.
            await this.Context.Database.ExecuteSqlCommandAsync("exec SaveProjectContacts @items", pContactTable);
        }

        /// <summary>
        /// Runs synchronously, unlike the rest of the class. Contacts are removed with a raw DELETE
        /// before the DeleteProject procedure runs. The entity is then detached, so the context
        /// stops tracking a row that no longer exists and a later SaveChanges does not act on it.
        /// </summary>
        public override void Delete(Project project)
        {
            var contactRemoveCmd = "delete from dbo.ProjectContact where ProjectId = @projectId";
            var contactProjectIdParam = new SqlParameter("@projectId", project.Id);
            // ExecuteSqlCommand runs immediately against the database, outside SaveChanges, so
            // these deletes do not wait for any pending tracked changes.
            this.Context.Database.ExecuteSqlCommand(contactRemoveCmd, contactProjectIdParam);

            var idParam = new SqlParameter("@id", project.Id);

            this.Context.Database.ExecuteSqlCommand("exec dbo.[DeleteProject] @id", idParam);

            this.Context.Entry(project).State = EntityState.Detached;
        }

        public async Task SaveNameAsync(Guid id, string projectName)
        {
            // This query is tracked, which is what lets the SaveChangesAsync below write the
            // changed properties.
            var project = await Entities.FirstOrDefaultAsync(x => x.Id == id);

            // An unknown Id returns silently, and the caller cannot tell whether a rename
            // happened.
            if (project is null) return;

            project.Name = projectName;
            // DateModified is stamped in UTC here, and GetAfterDateAsync filters on this same
            // column.
            project.DateModified = DateTime.UtcNow;

            // SaveChangesAsync writes every pending change on this context, not only the rename.
            await this.Context.SaveChangesAsync();
        }

        public async Task<IList<Project>> GetAfterDateAsync(DateTime thresholdDate)
        {
            // The cast succeeds only if Entities is a DbQuery<Project>, which a DbSet<Project> is.
            // The filter is inclusive, so a project modified exactly at thresholdDate is returned.
            // Calculators and basic or controls comparison simulators are not included, and the
            // child sorting done in GetAsync is not applied.
            return await ((DbQuery<Project>)Entities).AsNoTracking().Where(x => x.DateModified >= thresholdDate)
                .Include(p => p.AirAudit.Compressors.Select(c => c.CompressorSpecs))
                .Include(p => p.AirAudit.Compressors.Select(c => c.AuditMeasurements))
                .Include(p => p.AirAudit.DataFiles.Select(c => c.Channels))
                .Include(p => p.AirAudit.Utility)
                .Include(p => p.AirAudit.Site)
                .Include(p => p.Simulators.Select(x => x.SystemComparison.Systems.Select(y => y.Compressors.Select(c => c.CompressorSpecs))))
                .Include(p => p.ProjectUserStatus)
                .ToListAsync();
        }

        public async Task<Project> GetByNameAsync(string projectName)
        {
            // With several projects of the same name, which one is returned is not defined,
            // because the query has no ordering; null comes back when none matches.
            return await Entities.FirstOrDefaultAsync(c => c.Name == projectName);
        }

        /// <summary>
        /// Removes from existingEntity.Calculators every calculator whose Id no longer appears in
        /// updatedEntity.Calculators. For example, existing A, B, C against updated A, C removes B.
        /// Nothing is added or saved here, and updatedEntity is only read.
        /// </summary>
        public void DeleteCalculators(Project updatedEntity, Project existingEntity)
        {
            // ToList materialises the matches first, because removing items from a collection
            // while it is being enumerated would throw.
            var deleted = existingEntity.Calculators
                .Where(x => updatedEntity.Calculators.All(y => y.Id != x.Id))
                .ToList();

            foreach (var delete in deleted)
            {
                existingEntity.Calculators.Remove(delete);
            }
        }

        /// <summary>
        /// Rewrites a whole project from the given graph: the project and customer rows, then the
        /// audit, then all simulators. The simulators are deleted and sent again rather than
        /// compared, so any simulator missing from project.Simulators is gone after this call.
        /// </summary>
        public override async Task SyncAsync(Project project)
        {
            await SyncProjectAsync(project);
            await SyncProjectCustomerAsync(project.ProjectCustomer);

            await SyncAirAuidtAsync(project.AirAudit);

            // Must run before the simulator delete below. The DELETE reaches measurements only by
            // joining through dbo.Simulator, so once those simulator rows are gone it could no
            // longer find the measurements that belong to this project.
            await ClearSimulatorCompressorMeasurementAsync(project.Id);

            var projectIdParam = new SqlParameter("@id", project.Id);
            // Removes every simulator of the project before the ones in the graph are sent again.
            await Context.Database.ExecuteSqlCommandAsync("delete from dbo.Simulator where ProjectId = @id", projectIdParam);

            // Dispatches on SimulatorTypeId. A simulator whose type matches none of the three
            // branches is deleted above and is not created again.
            foreach (var simulator in project.Simulators)
            {
                if (simulator.SimulatorTypeId == (int) SimulatorTypes.SystemComparison)
                {
                    await SyncSystemComparisonAsync(simulator);
                }
                else if (simulator.SimulatorTypeId == (int) SimulatorTypes.BasicComparison)
                {
                    await SyncBasicComparisonAsync(simulator);
                }
                else if (simulator.SimulatorTypeId == (int) SimulatorTypes.ControlsComparison)
                {
                    await SyncControlsComparisonAsync(simulator);
                }
            }
        }

        /// <summary>
        /// Writes the simulator row, then its control comparison, then the controls;
        /// ControlComparison has to be non-null for this type, since its Id and Controls are read
        /// here.
        /// </summary>
        private async Task SyncControlsComparisonAsync(Simulator simulator)
        {
            await SyncSimulatorAsync(simulator);
            await SyncSimulatorControlsComparisonAsync(simulator.ControlComparison);
            // Controls are keyed by the comparison's Id, which is sent only after the comparison
            // row itself has been written.
            await SyncSimulatorControlsComparisonControlsAsync(simulator.ControlComparison.Id, simulator.ControlComparison.Controls);
        }

        private async Task SyncSimulatorControlsComparisonAsync(SimulatorControlComparison controlComparison)
        {
            var idParam = new SqlParameter("@Id", controlComparison.Id);
            var nominalHpParam = new SqlParameter("@NominalHp", controlComparison.NominalHp);
            var ratedFlowParam = new SqlParameter("@RatedFlow", controlComparison.RatedFlow);
            var ratedPressureParam = new SqlParameter("@RatedPressure", controlComparison.RatedPressure);
            var loadPressureParam = new SqlParameter("@LoadPressure", controlComparison.LoadPressure);
            var unloadPressureParam = new SqlParameter("@UnloadPressure", controlComparison.UnloadPressure);
            var dateCreatedParam = new SqlParameter("@DateCreated", controlComparison.DateCreated);

            await Context.Database.ExecuteSqlCommandAsync(
                "exec dbo.[SyncSimulatorControlComparison] @Id, @NominalHp, @RatedFlow, @RatedPressure, @LoadPressure, @UnloadPressure, @DateCreated",
                idParam,
                nominalHpParam,
                ratedFlowParam,
                ratedPressureParam,
                loadPressureParam,
                unloadPressureParam,
                dateCreatedParam);
        }

        /// <summary>
        /// Sends all controls of one comparison as a table-valued parameter alongside the
        /// comparison Id, so the procedure receives the full set in one call. A null or empty
        /// collection sends a null table, which is how SqlClient expects zero rows.
        /// </summary>
        private async Task SyncSimulatorControlsComparisonControlsAsync(Guid controlComparisonId, ICollection<SimulatorControl> controls)
        {
            // Column order here fixes the ordinals used below, from 0 for Id to 13 for
            // DateCreated, and SimulatorControlType must list its columns in the same order.
            var schema = new List<SqlMetaData>(1)
            {
                new SqlMetaData("Id", SqlDbType.UniqueIdentifier),
                new SqlMetaData("ControlIndex", SqlDbType.Int ),
                new SqlMetaData("SimulatorControlComparisonId", SqlDbType.UniqueIdentifier),
                new SqlMetaData("CompressorId", SqlDbType.UniqueIdentifier),
                new SqlMetaData("Color", SqlDbType.NVarChar, 1000),
                new SqlMetaData("ColorIndex", SqlDbType.Int),
                new SqlMetaData("LineWidth", SqlDbType.Int),
                new SqlMetaData("Model", SqlDbType.NVarChar, 1000),
                new SqlMetaData("ControlType", SqlDbType.NVarChar, 1000),
                new SqlMetaData("CompressorType", SqlDbType.NVarChar, 1000),
                new SqlMetaData("UnloadPowerPercent", SqlDbType.Decimal, 38, 18),
                new SqlMetaData("BlowDownCycleTime", SqlDbType.Decimal, 38, 18),
                new SqlMetaData("SystemVolume", SqlDbType.Decimal, 38, 18),
                new SqlMetaData("DateCreated", SqlDbType.DateTime2)
            }.ToArray();

            List<SqlDataRecord> table = null;

            if (controls != null && controls.Any())
            {
                table = new List<SqlDataRecord>();

                foreach (var control in controls)
                {
                    var tableRow = new SqlDataRecord(schema);

                    tableRow.SetGuid(0, control.Id);
                    tableRow.SetInt32(1, control.ControlIndex);
                    tableRow.SetGuid(2, control.SimulatorControlComparisonId);
                    // A null CompressorId is sent as Guid.Empty, because SetGuid takes a
                    // non-nullable Guid; this column never gets a database null from this method.
                    tableRow.SetGuid(3, control.CompressorId ?? Guid.Empty);
                    tableRow.SetString(4, control.Color ?? string.Empty);
                    tableRow.SetInt32(5, control.ColorIndex);
                    tableRow.SetInt32(6, control.LineWidth);
                    tableRow.SetString(7, control.Model ?? string.Empty);
                    tableRow.SetString(8, control.ControlType ?? string.Empty);
                    tableRow.SetString(9, control.CompressorType ?? string.Empty);
                    tableRow.SetDecimal(10, control.UnloadPowerPercent);
                    tableRow.SetDecimal(11, control.BlowDownCycleTime);
                    tableRow.SetDecimal(12, control.SystemVolume);
                    tableRow.SetDateTime(13, control.DateCreated);

                    table.Add(tableRow);
                }
            }

            var pControlTable = new SqlParameter
            {
                SqlDbType = SqlDbType.Structured,
                Direction = ParameterDirection.Input,
                ParameterName = "items",
                TypeName = "[dbo].[SimulatorControlType]",
                Value = table,
            };

            // The comparison Id goes as its own parameter, so the procedure is told which
            // comparison is meant even when the controls table is null.
            var pControlComparisonId = new SqlParameter("@controlComparisonId", controlComparisonId);
            await Context.Database.ExecuteSqlCommandAsync($"exec SyncSimulatorControls @controlComparisonId, @items", pControlComparisonId, pControlTable);
        }

        /// <summary>
        /// Order here: simulator row, comparison row, compressors, then specs and measurements. The
        /// last three are all keyed by the comparison Id and filled from the same compressor list.
        /// </summary>
        private async Task SyncBasicComparisonAsync(Simulator simulator)
        {
            await SyncSimulatorAsync(simulator);
            await SyncSimulatorBasicComparisonAsync(simulator.BasicComparison);
            await SyncSimulatorCagiCompressorsAsync(simulator.BasicComparison.Id, simulator.BasicComparison.Compressors);
            await SyncBasicComparisonCompressorSpecsAsync(simulator.BasicComparison.Id, simulator.BasicComparison.Compressors);
            await SyncBasicComparisonCompressorMeasurementsAsync(simulator.BasicComparison.Id, simulator.BasicComparison.Compressors);   
        }

        /// <summary>
        /// Flattens the measurements of every compressor into one table. For example, two
        /// compressors with 3 and 0 measurements give 3 rows, each carrying its owning compressor's
        /// Id in SimulatorCagiCompressor_Id; if the total is 0, the table is null.
        /// </summary>
        private async Task SyncBasicComparisonCompressorMeasurementsAsync(Guid basicComparisonId, ICollection<SimulatorCagiCompressor> compressors)
        {
            var schema = new List<SqlMetaData>(1)
            {
                new SqlMetaData("Id", SqlDbType.UniqueIdentifier),
                new SqlMetaData("CompressorId", SqlDbType.UniqueIdentifier),
                new SqlMetaData("Index", SqlDbType.Int),
                new SqlMetaData("Name", SqlDbType.NVarChar, 1000),
                new SqlMetaData("PowerMeasurement", SqlDbType.Decimal, 38, 18),
                new SqlMetaData("FlowMeasurement", SqlDbType.Decimal, 38, 18),
                new SqlMetaData("PressureMeasurement", SqlDbType.Decimal, 38, 18),
                new SqlMetaData("IsDefaultMeasurement", SqlDbType.Bit),
                new SqlMetaData("SimulatorCagiCompressor_Id", SqlDbType.UniqueIdentifier),
                new SqlMetaData("SystemCompressor_Id", SqlDbType.UniqueIdentifier),
                new SqlMetaData("SystemCompressor_SimulatorSystemId", SqlDbType.UniqueIdentifier)
            }.ToArray();

            // The SelectMany over all compressors decides up front whether any row will exist,
            // because an empty record list is rejected; a compressor with an empty
            // SimulatorMeasurements list simply adds no rows.
            var table = compressors.SelectMany(x => x.SimulatorMeasurements).ToList().Any()
                ? new List<SqlDataRecord>() : null;

            // Rows come out grouped by compressor in collection order, and within a compressor in
            // the order of SimulatorMeasurements, not by Index.
            foreach (var compressor in compressors)
            {
                foreach (var measurement in compressor.SimulatorMeasurements)
                {
                    var tableRow = new SqlDataRecord(schema);

                    tableRow.SetGuid(0, measurement.Id);
                    tableRow.SetGuid(1, measurement.CompressorId);
                    tableRow.SetInt32(2, measurement.Index);
                    tableRow.SetString(3, measurement.Name);
                    tableRow.SetDecimal(4, measurement.PowerMeasurement);
                    tableRow.SetDecimal(5, measurement.FlowMeasurement);
                    tableRow.SetDecimal(6, measurement.PressureMeasurement);
                    tableRow.SetBoolean(7, measurement.IsDefaultMeasurement);
                    tableRow.SetGuid(8, compressor.Id);
                    // The table type is shared with SyncSystemCompressorMeasurementsAsync. A
                    // basic-comparison row fills column 8 and leaves the two system-compressor
                    // columns NULL, while the system version does the reverse.
                    tableRow.SetDBNull(9);
                    tableRow.SetDBNull(10);

                    table.Add(tableRow);
                }
            }

            var pMeasurementTable = new SqlParameter
            {
                SqlDbType = SqlDbType.Structured,
                Direction = ParameterDirection.Input,
                ParameterName = "items",
                TypeName = "[dbo].[SimulatorCompressorMeasurementType]",
                Value = table,
            };

            var pComparisonId = new SqlParameter("@basicComparisonId", basicComparisonId);
            await Context.Database.ExecuteSqlCommandAsync($"exec SyncBasicComparisonCompressorMeasurements @basicComparisonId, @items", pComparisonId, pMeasurementTable);
        }

        /// <summary>
        /// Sends one specs row for each compressor that has CompressorSpecs. Compressors without
        /// specs are skipped, and if none has specs, the table is null.
        /// </summary>
        private async Task SyncBasicComparisonCompressorSpecsAsync(Guid basicComparisonId, ICollection<SimulatorCagiCompressor> compressors)
        {
            var schema = new List<SqlMetaData>(1)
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

            // This Any check matches the skip inside the loop, so the list exists exactly when at
            // least one row will be added.
            var table = compressors.Any(x => x.CompressorSpecs != null)
                ? new List<SqlDataRecord>()
                : null;

            foreach (var compressor in compressors)
            {
                if (compressor.CompressorSpecs == null) continue;

                var tableRow = new SqlDataRecord(schema);

                tableRow.SetGuid(0, compressor.CompressorSpecs.Id);
                tableRow.SetDateTime(1, compressor.CompressorSpecs.DateCreated);
                tableRow.SetDecimal(2, compressor.CompressorSpecs.RatedPackage);
                tableRow.SetDecimal(3, compressor.CompressorSpecs.RatedFullLoadAirendPower);
                tableRow.SetDecimal(4, compressor.CompressorSpecs.MainMotorEfficiency);
                tableRow.SetDecimal(5, compressor.CompressorSpecs.AuxPower);
                tableRow.SetDecimal(6, compressor.CompressorSpecs.FanMotorEfficiency);
                tableRow.SetDecimal(7, compressor.CompressorSpecs.RatedUnloadPower);
                tableRow.SetDecimal(8, compressor.CompressorSpecs.RatedUnloadPercent);
                tableRow.SetDecimal(9, compressor.CompressorSpecs.RatedFullLoadPressure);
                tableRow.SetDecimal(10, compressor.CompressorSpecs.RatedFullLoadCapacity);
                tableRow.SetDecimal(11, compressor.CompressorSpecs.BlowDownTime);
                tableRow.SetDecimal(12, compressor.CompressorSpecs.MechanicalDelay);
                tableRow.SetInt32(13, compressor.CompressorSpecs.StartsPerHour);
                tableRow.SetDecimal(14, compressor.CompressorSpecs.CycleTimeRequired);
                tableRow.SetDecimal(15, compressor.CompressorSpecs.PowerAt25Capacity);
                tableRow.SetDecimal(16, compressor.CompressorSpecs.PowerAt50Capacity);
                tableRow.SetDecimal(17, compressor.CompressorSpecs.PowerAt75Capacity);
                tableRow.SetDecimal(18, compressor.CompressorSpecs.LoadedPercent);
                tableRow.SetBoolean(19, compressor.CompressorSpecs.IsKnownRatedPackage);
                // CompressorSpecsType has six owner columns, 20 to 25, for the different kinds of
                // compressor. A basic-comparison row sets only SimulatorCagiCompressor_Id at 22
                // and leaves the rest NULL, while SyncCompressorSpecsAsync fills 23 and 24
                // instead.
                tableRow.SetDBNull(20);
                tableRow.SetDBNull(21);
                tableRow.SetGuid(22, compressor.Id);
                tableRow.SetDBNull(23);
                tableRow.SetDBNull(24);
                tableRow.SetDBNull(25);

                table.Add(tableRow);
            }

            var pSpecsTable = new SqlParameter
            {
                SqlDbType = SqlDbType.Structured,
                Direction = ParameterDirection.Input,
                ParameterName = "items",
                TypeName = "[dbo].[CompressorSpecsType]",
                Value = table,
            };

            var pComparisonId = new SqlParameter("@basicComparisonId", basicComparisonId);
            await Context.Database.ExecuteSqlCommandAsync($"exec SyncBasicComparisonCompressorSpecs @basicComparisonId, @items", pComparisonId, pSpecsTable);
        }

        /// <summary>
        /// Sends every compressor of a basic comparison in one SimulatorCagiCompressorType table.
        /// The 31 columns are set by ordinal in schema order, so inserting a field means shifting
        /// every later index in both the schema and the Set calls.
        /// </summary>
        private async Task SyncSimulatorCagiCompressorsAsync(Guid basicComparisonId, ICollection<SimulatorCagiCompressor> compressors)
        {
            var schema = new List<SqlMetaData>(1)
            {
                new SqlMetaData("Id", SqlDbType.UniqueIdentifier),
                new SqlMetaData("SimulatorBasicComparisonId", SqlDbType.UniqueIdentifier),
                new SqlMetaData("OriginalLibraryCompressorId", SqlDbType.UniqueIdentifier),
                new SqlMetaData("CompressorIndex", SqlDbType.Int),
                new SqlMetaData("Name", SqlDbType.NVarChar, 1000),
                new SqlMetaData("Manufacturer", SqlDbType.NVarChar, 1000),
                new SqlMetaData("ModelNumber", SqlDbType.NVarChar, 1000),
                new SqlMetaData("Type", SqlDbType.NVarChar, 1000),
                new SqlMetaData("CoolingType", SqlDbType.NVarChar, 1000),
                new SqlMetaData("Stages", SqlDbType.Int),
                new SqlMetaData("IsSimulated", SqlDbType.Bit),
                new SqlMetaData("Color", SqlDbType.NVarChar, 1000),
                new SqlMetaData("LineWidth", SqlDbType.Int),
                new SqlMetaData("LoadPressure", SqlDbType.Decimal, 38, 18),
                new SqlMetaData("UnloadPressure", SqlDbType.Decimal, 38, 18),
                new SqlMetaData("IsOn", SqlDbType.Bit),
                new SqlMetaData("ControlType", SqlDbType.NVarChar, 1000),
                new SqlMetaData("NominalHp", SqlDbType.Decimal, 38, 18),
                new SqlMetaData("HasCagiDataSheet", SqlDbType.Bit),
                new SqlMetaData("PowerMeasurementIncludesHp", SqlDbType.Bit),
                new SqlMetaData("InstallationCost", SqlDbType.Decimal, 38, 18),
                new SqlMetaData("AnnualMaintenanceCost", SqlDbType.Decimal, 38, 18),
                new SqlMetaData("OtherAnnualCost", SqlDbType.Decimal, 38, 18),
                new SqlMetaData("ColorOrderIndex", SqlDbType.Int),
                new SqlMetaData("HasCagiCurve", SqlDbType.Bit),
                new SqlMetaData("HasCustomCurve", SqlDbType.Bit),
                new SqlMetaData("UseCagiCurve", SqlDbType.Bit),
                new SqlMetaData("UseGenericCurve", SqlDbType.Bit),
                new SqlMetaData("UseCustomCurve", SqlDbType.Bit),
                new SqlMetaData("DateCreated", SqlDbType.DateTime2),
                new SqlMetaData("Index", SqlDbType.Int)
            }.ToArray();

            List<SqlDataRecord> table = null;

            // A null or empty list sends a null table rather than an empty one, as SqlClient
            // requires for zero rows.
            if (compressors != null && compressors.Any())
            {
                table = new List<SqlDataRecord>();

                foreach (var compressor in compressors)
                {
                    var tableRow = new SqlDataRecord(schema);

                    tableRow.SetGuid(0, compressor.Id);
                    tableRow.SetGuid(1, compressor.SimulatorBasicComparisonId);
                    tableRow.SetGuid(2, compressor.OriginalLibraryCompressorId);
                    tableRow.SetInt32(3, compressor.CompressorIndex);
                    tableRow.SetString(4, compressor.Name);
                    tableRow.SetString(5, compressor.Manufacturer);
                    tableRow.SetString(6, compressor.ModelNumber);
                    tableRow.SetString(7, compressor.Type);
                    tableRow.SetString(8, compressor.CoolingType);
                    tableRow.SetInt32(9, compressor.Stages);
                    tableRow.SetBoolean(10, compressor.IsSimulated);
                    tableRow.SetString(11, compressor.Color);
                    tableRow.SetInt32(12, compressor.LineWidth);
                    tableRow.SetDecimal(13, compressor.LoadPressure);
                    tableRow.SetDecimal(14, compressor.UnloadPressure);
                    tableRow.SetBoolean(15, compressor.IsOn);
                    tableRow.SetString(16, compressor.ControlType);
                    tableRow.SetDecimal(17, compressor.NominalHp);
                    tableRow.SetBoolean(18, compressor.HasCagiDataSheet);
                    tableRow.SetBoolean(19, compressor.PowerMeasurementIncludesHp);
                    tableRow.SetDecimal(20, compressor.InstallationCost);
                    tableRow.SetDecimal(21, compressor.AnnualMaintenanceCost);
                    tableRow.SetDecimal(22, compressor.OtherAnnualCost);
                    tableRow.SetInt32(23, compressor.ColorOrderIndex);
                    tableRow.SetBoolean(24, compressor.HasCagiCurve);
                    tableRow.SetBoolean(25, compressor.HasCustomCurve);
                    tableRow.SetBoolean(26, compressor.UseCagiCurve);
                    tableRow.SetBoolean(27, compressor.UseGenericCurve);
                    tableRow.SetBoolean(28, compressor.UseCustomCurve);
                    tableRow.SetDateTime(29, compressor.DateCreated);
                    tableRow.SetInt32(30, compressor.Index);

                    table.Add(tableRow);
                }
            }

            var pCompressorTable = new SqlParameter
            {
                SqlDbType = SqlDbType.Structured,
                Direction = ParameterDirection.Input,
                ParameterName = "items",
                TypeName = "[dbo].[SimulatorCagiCompressorType]",
                Value = table,
            };

            var pBasicComparisonId = new SqlParameter("@basicComparisonId", basicComparisonId);
            await Context.Database.ExecuteSqlCommandAsync($"exec SyncSimulatorCagiCompressors @basicComparisonId, @items", pBasicComparisonId, pCompressorTable);
        }

        /// <summary>
        /// Passes the comparison's scalar settings to SyncSimulatorBasicComparison as a single call
        /// keyed by the comparison's own Id.
        /// </summary>
        private async Task SyncSimulatorBasicComparisonAsync(SimulatorBasicComparison basicComparison)
        {
            var idParam = new SqlParameter("@Id", basicComparison.Id);
            var systemVolumeParam = new SqlParameter("@SystemVolume", basicComparison.SystemVolume);
            var loadPressureParam = new SqlParameter("@LoadPressure", basicComparison.LoadPressure);
            var unloadPressureParam = new SqlParameter("@UnloadPressure", basicComparison.UnloadPressure);
            var averageFlowParam = new SqlParameter("@AverageFlow", basicComparison.AverageFlow);
            var includeAnnualCostParam = new SqlParameter("@IncludeAnnualCost", basicComparison.IncludeAnnualCost);
            var powerCostParam = new SqlParameter("@PowerCost", basicComparison.PowerCost);
            var annualOperatingHoursParam = new SqlParameter("@AnnualOperatingHours", basicComparison.AnnualOperatingHours);
            var dateCreatedParam = new SqlParameter("@DateCreated", basicComparison.DateCreated);

            await Context.Database.ExecuteSqlCommandAsync(
                "exec dbo.[SyncSimulatorBasicComparison] @Id, @SystemVolume, @LoadPressure, @UnloadPressure, @AverageFlow, @IncludeAnnualCost, @PowerCost, @AnnualOperatingHours, @DateCreated",
                idParam,
                systemVolumeParam,
                loadPressureParam,
                unloadPressureParam,
                averageFlowParam,
                includeAnnualCostParam,
                powerCostParam,
                annualOperatingHoursParam,
                dateCreatedParam);
        }

        /// <summary>
        /// Deletes measurements only through SimulatorCagiCompressor_Id, so this statement does not
        /// touch measurements tied to system-comparison compressors.
        /// </summary>
        private async Task ClearSimulatorCompressorMeasurementAsync(Guid projectId)
        {
            var idParam = new SqlParameter("@id", projectId);

            await Context.Database.ExecuteSqlCommandAsync(@"DELETE scm FROM dbo.SimulatorCompressorMeasurement scm JOIN dbo.SimulatorCagiCompressor scc ON scm.SimulatorCagiCompressor_Id = scc.Id JOIN dbo.Simulator s on scc.SimulatorBasicComparisonId = s.Id WHERE s.ProjectId = @id", idParam);
        }

        /// <summary>
        /// Hands the audit to the audit repository unchanged; SyncFullAsync makes the same call
        /// directly.
        /// </summary>
        private async Task SyncAirAuidtAsync(AirAudit audit)
        {
            await _airAuditRepository.SyncAsync(audit);
        }

        /// <summary>
        /// Writes the simulator and comparison rows and the list of systems, then, for each system
        /// in turn, its site, utility, shift set, shifts, compressors, compressor specs and
        /// measurements. The systems list is sent with simulator.Id, which
        /// SyncSimulatorSystemsAsync writes into each row's SimulatorSystemComparison_Id column.
        /// </summary>
        private async Task SyncSystemComparisonAsync(Simulator simulator)
        {
            await SyncSimulatorAsync(simulator);
            await SyncSimulatorSystemComparisonAsync(simulator.SystemComparison);
            await SyncSimulatorSystemsAsync(simulator.Id, simulator.SystemComparison.Systems);

            foreach (var system in simulator.SystemComparison.Systems)
            {
                await SyncSystemSiteAsync(system.Site);
                await SyncSystemUtilityAsync(system.Utility);
                await SyncSystemShiftSetAsync(system.ShiftSet);
                // ShiftSet has to be non-null here: its Id is sent by the line above, and its
                // Shifts list is read on this line.
                await SyncSystemShiftsAsync(system.Id, system.ShiftSet.Shifts);
                await SyncSystemCompressorsAsync(system.Id, system.Compressors);
                await SyncCompressorSpecsAsync(system.Id, system.Compressors);
                await SyncSystemCompressorMeasurementsAsync(system.Id, system.Compressors);
            }
        }

        /// <summary>
        /// Same shape as SyncBasicComparisonCompressorSpecsAsync, but each row is owned by a system
        /// compressor: SystemCompressor_Id gets the compressor's Id and
        /// SystemCompressor_SimulatorSystemId gets systemId, with the other owner columns NULL.
        /// </summary>
        private async Task SyncCompressorSpecsAsync(Guid systemId, IList<SystemCompressor> compressors)
        {
            var schema = new List<SqlMetaData>(1)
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

            var table = compressors.Any(x => x.CompressorSpecs != null)
                ? new List<SqlDataRecord>()
                : null;

            foreach (var compressor in compressors)
            {
                if (compressor.CompressorSpecs == null) continue;

                var tableRow = new SqlDataRecord(schema);

                tableRow.SetGuid(0, compressor.CompressorSpecs.Id);
                tableRow.SetDateTime(1, compressor.CompressorSpecs.DateCreated);
                tableRow.SetDecimal(2, compressor.CompressorSpecs.RatedPackage);
                tableRow.SetDecimal(3, compressor.CompressorSpecs.RatedFullLoadAirendPower);
                tableRow.SetDecimal(4, compressor.CompressorSpecs.MainMotorEfficiency);
                tableRow.SetDecimal(5, compressor.CompressorSpecs.AuxPower);
                tableRow.SetDecimal(6, compressor.CompressorSpecs.FanMotorEfficiency);
                tableRow.SetDecimal(7, compressor.CompressorSpecs.RatedUnloadPower);
                tableRow.SetDecimal(8, compressor.CompressorSpecs.RatedUnloadPercent);
                tableRow.SetDecimal(9, compressor.CompressorSpecs.RatedFullLoadPressure);
                tableRow.SetDecimal(10, compressor.CompressorSpecs.RatedFullLoadCapacity);
                tableRow.SetDecimal(11, compressor.CompressorSpecs.BlowDownTime);
                tableRow.SetDecimal(12, compressor.CompressorSpecs.MechanicalDelay);
                tableRow.SetInt32(13, compressor.CompressorSpecs.StartsPerHour);
                tableRow.SetDecimal(14, compressor.CompressorSpecs.CycleTimeRequired);
                tableRow.SetDecimal(15, compressor.CompressorSpecs.PowerAt25Capacity);
                tableRow.SetDecimal(16, compressor.CompressorSpecs.PowerAt50Capacity);
                tableRow.SetDecimal(17, compressor.CompressorSpecs.PowerAt75Capacity);
                tableRow.SetDecimal(18, compressor.CompressorSpecs.LoadedPercent);
                tableRow.SetBoolean(19, compressor.CompressorSpecs.IsKnownRatedPackage);
                tableRow.SetDBNull(20);
                tableRow.SetDBNull(21);
                tableRow.SetDBNull(22);
                // Column 22, SimulatorCagiCompressor_Id, stays NULL here, the reverse of the
                // basic-comparison specs method.
                tableRow.SetGuid(23, compressor.Id);
                tableRow.SetGuid(24, systemId);
                tableRow.SetDBNull(25);

                table.Add(tableRow);
            }

            var pSpecsTable = new SqlParameter
            {
                SqlDbType = SqlDbType.Structured,
                Direction = ParameterDirection.Input,
                ParameterName = "items",
                TypeName = "[dbo].[CompressorSpecsType]",
                Value = table,
            };

            var pSystemId = new SqlParameter("@SystemId", systemId);
            await Context.Database.ExecuteSqlCommandAsync($"exec SyncSystemCompressorSpecs @SystemId, @items", pSystemId, pSpecsTable);
        }

        /// <summary>
        /// Builds one measurement row for each SimulatorMeasurements entry across all compressors
        /// of the system. Each row is tagged with the compressor Id at column 9 and systemId at
        /// column 10, while column 8 stays NULL; with no measurements at all, the table is null.
        /// </summary>
        private async Task SyncSystemCompressorMeasurementsAsync(Guid systemId, IList<SystemCompressor> compressors)
        {
            var schema = new List<SqlMetaData>(1)
            {
                new SqlMetaData("Id", SqlDbType.UniqueIdentifier),
                new SqlMetaData("CompressorId", SqlDbType.UniqueIdentifier),
                new SqlMetaData("Index", SqlDbType.Int),
                new SqlMetaData("Name", SqlDbType.NVarChar, 1000),
                new SqlMetaData("PowerMeasurement", SqlDbType.Decimal, 38, 18),
                new SqlMetaData("FlowMeasurement", SqlDbType.Decimal, 38, 18),
                new SqlMetaData("PressureMeasurement", SqlDbType.Decimal, 38, 18),
                new SqlMetaData("IsDefaultMeasurement", SqlDbType.Bit),
                new SqlMetaData("SimulatorCagiCompressor_Id", SqlDbType.UniqueIdentifier),
                new SqlMetaData("SystemCompressor_Id", SqlDbType.UniqueIdentifier),
                new SqlMetaData("SystemCompressor_SimulatorSystemId", SqlDbType.UniqueIdentifier)
            }.ToArray();

            var table = compressors.SelectMany(x => x.SimulatorMeasurements).ToList().Any()
                ? new List<SqlDataRecord>() : null;

            foreach (var compressor in compressors)
            {
                foreach (var measurement in compressor.SimulatorMeasurements)
                {
                    var tableRow = new SqlDataRecord(schema);

                    tableRow.SetGuid(0, measurement.Id);
                    tableRow.SetGuid(1, measurement.CompressorId);
                    tableRow.SetInt32(2, measurement.Index);
                    tableRow.SetString(3, measurement.Name);
                    tableRow.SetDecimal(4, measurement.PowerMeasurement);
                    tableRow.SetDecimal(5, measurement.FlowMeasurement);
                    tableRow.SetDecimal(6, measurement.PressureMeasurement);
                    tableRow.SetBoolean(7, measurement.IsDefaultMeasurement);
                    tableRow.SetDBNull(8);
                    tableRow.SetGuid(9, compressor.Id);
                    tableRow.SetGuid(10, systemId);

                    table.Add(tableRow);
                }
            }

            var pMeasurementTable = new SqlParameter
            {
                SqlDbType = SqlDbType.Structured,
                Direction = ParameterDirection.Input,
                ParameterName = "items",
                TypeName = "[dbo].[SimulatorCompressorMeasurementType]",
                Value = table,
            };

            var pSystemId = new SqlParameter("@systemId", systemId);
            await Context.Database.ExecuteSqlCommandAsync($"exec SyncSystemCompressorMeasurements @systemId, @items", pSystemId, pMeasurementTable);
        }

        /// <summary>
        /// Sends all compressors of one system in a single table; among the text fields, only
        /// CoolingType gets an empty-string fallback.
        /// </summary>
        private async Task SyncSystemCompressorsAsync(Guid systemId, IList<SystemCompressor> compressors)
        {
            var schema = new List<SqlMetaData>(1)
            {
                new SqlMetaData("Id", SqlDbType.UniqueIdentifier),
                new SqlMetaData("SimulatorSystemId", SqlDbType.UniqueIdentifier),
                new SqlMetaData("Index", SqlDbType.Int),
                new SqlMetaData("Name", SqlDbType.NVarChar, 1000),
                new SqlMetaData("Manufacturer", SqlDbType.NVarChar, 1000),
                new SqlMetaData("ModelNumber", SqlDbType.NVarChar, 1000),
                new SqlMetaData("Type", SqlDbType.NVarChar, 1000),
                new SqlMetaData("PowerMeasurementIncludesHp", SqlDbType.Bit),
                new SqlMetaData("Stages", SqlDbType.Int),
                new SqlMetaData("ControlType", SqlDbType.NVarChar, 1000),
                new SqlMetaData("CoolingType", SqlDbType.NVarChar, 1000),
                new SqlMetaData("NominalHp", SqlDbType.Decimal, 38, 18),
                new SqlMetaData("CompressorSpecsId", SqlDbType.UniqueIdentifier),
                new SqlMetaData("HasCagiCurve", SqlDbType.Bit),
                new SqlMetaData("HasCustomCurve", SqlDbType.Bit),
                new SqlMetaData("UseCagiCurve", SqlDbType.Bit),
                new SqlMetaData("UseGenericCurve", SqlDbType.Bit),
                new SqlMetaData("UseCustomCurve", SqlDbType.Bit),
                new SqlMetaData("InstallationCost", SqlDbType.Decimal, 38, 18),
                new SqlMetaData("EquipmentCost", SqlDbType.Decimal, 38, 18),
                new SqlMetaData("AnnualMaintenanceCost", SqlDbType.Decimal, 38, 18),
                new SqlMetaData("OtherAnnualCost", SqlDbType.Decimal, 38, 18),
                new SqlMetaData("LoadPressure", SqlDbType.Decimal, 38, 18),
                new SqlMetaData("UnloadPressure", SqlDbType.Decimal, 38, 18),
                new SqlMetaData("IsOn", SqlDbType.Bit),
                new SqlMetaData("IsTrim", SqlDbType.Bit),
                new SqlMetaData("DateCreated", SqlDbType.DateTime2)
            }.ToArray();

            List<SqlDataRecord> table = null;

            if (compressors != null && compressors.Any())
            {
                table = new List<SqlDataRecord>();

                foreach (var compressor in compressors)
                {
                    var tableRow = new SqlDataRecord(schema);

                    tableRow.SetGuid(0, compressor.Id);
                    tableRow.SetGuid(1, compressor.SimulatorSystemId);
                    tableRow.SetInt32(2, compressor.Index);
                    tableRow.SetString(3, compressor.Name);
                    tableRow.SetString(4, compressor.Manufacturer);
                    tableRow.SetString(5, compressor.ModelNumber);
                    tableRow.SetString(6, compressor.Type);
                    tableRow.SetBoolean(7, compressor.PowerMeasurementIncludesHp);
                    tableRow.SetInt32(8, compressor.Stages);
                    tableRow.SetString(9, compressor.ControlType);
                    tableRow.SetString(10, compressor.CoolingType ?? string.Empty);
                    tableRow.SetDecimal(11, compressor.NominalHp);
                    tableRow.SetGuid(12, compressor.CompressorSpecsId);
                    tableRow.SetBoolean(13, compressor.HasCagiCurve);
                    tableRow.SetBoolean(14, compressor.HasCustomCurve);
                    tableRow.SetBoolean(15, compressor.UseCagiCurve);
                    tableRow.SetBoolean(16, compressor.UseGenericCurve);
                    tableRow.SetBoolean(17, compressor.UseCustomCurve);
                    tableRow.SetDecimal(18, compressor.InstallationCost);
                    tableRow.SetDecimal(19, compressor.EquipmentCost);
                    tableRow.SetDecimal(20, compressor.AnnualMaintenanceCost);
                    tableRow.SetDecimal(21, compressor.OtherAnnualCost);
                    tableRow.SetDecimal(22, compressor.LoadPressure);
                    tableRow.SetDecimal(23, compressor.UnloadPressure);
                    tableRow.SetBoolean(24, compressor.IsOn);
                    tableRow.SetBoolean(25, compressor.IsTrim);
                    tableRow.SetDateTime(26, compressor.DateCreated);

                    table.Add(tableRow);
                }
            }

            // Logs a telemetry event when the system has no compressors, then carries on and sends
            // the null table, which SqlClient treats as a table with no rows.
            if (table == null)
            {
                Telemetry.TrackEvent("table is null");
            }

            var pCompressorTable = new SqlParameter
            {
                SqlDbType = SqlDbType.Structured,
                Direction = ParameterDirection.Input,
                ParameterName = "items",
                TypeName = "[dbo].[SystemCompressorType]",
                Value = table,
            };

            var pSystemId = new SqlParameter("@systemId", systemId);
            await Context.Database.ExecuteSqlCommandAsync($"exec SyncSystemCompressors @systemId, @items", pSystemId, pCompressorTable);
        }

        /// <summary>
        /// Sends the shifts of one system. Each row's SystemShiftSet_Id column is filled with
        /// systemId, not with the shift set's own Id.
        /// </summary>
        private async Task SyncSystemShiftsAsync(Guid systemId, IList<SystemShift> shifts)
        {
            var schema = new List<SqlMetaData>(1)
            {
                new SqlMetaData("Id", SqlDbType.UniqueIdentifier),
                new SqlMetaData("Index", SqlDbType.Int),
                new SqlMetaData("ShiftName", SqlDbType.NVarChar, 1000),
                new SqlMetaData("HoursPerShift", SqlDbType.Decimal, 38, 18),
                new SqlMetaData("DaysPerWeek", SqlDbType.Decimal, 38, 18),
                new SqlMetaData("WeeksPerYear", SqlDbType.Decimal, 38, 18),
                new SqlMetaData("RequiredFlow", SqlDbType.Decimal, 38, 18),
                new SqlMetaData("DateCreated", SqlDbType.DateTime2),
                new SqlMetaData("SystemShiftSet_Id", SqlDbType.UniqueIdentifier)
            }.ToArray();

            List<SqlDataRecord> table = null;

            // Null and empty shift lists both send a null table.
            if (shifts != null && shifts.Any())
            {
                table = new List<SqlDataRecord>();

                foreach (var shift in shifts)
                {
                    var tableRow = new SqlDataRecord(schema);

                    tableRow.SetGuid(0, shift.Id);
                    tableRow.SetInt32(1, shift.Index);
                    tableRow.SetString(2, shift.ShiftName);
                    tableRow.SetDecimal(3, shift.HoursPerShift);
                    tableRow.SetDecimal(4, shift.DaysPerWeek);
                    tableRow.SetDecimal(5, shift.WeeksPerYear);
                    tableRow.SetDecimal(6, shift.RequiredFlow);
                    tableRow.SetDateTime(7, shift.DateCreated);
                    tableRow.SetGuid(8, systemId);

                    table.Add(tableRow);
                }
            }

            var pShiftTable = new SqlParameter
            {
                SqlDbType = SqlDbType.Structured,
                Direction = ParameterDirection.Input,
                ParameterName = "items",
                TypeName = "[dbo].[SystemShiftType]",
                Value = table,
            };

            var pSystemId = new SqlParameter("@systemId", systemId);
            await Context.Database.ExecuteSqlCommandAsync($"exec SyncSystemShifts @systemId, @items", pSystemId, pShiftTable);
        }

        /// <summary>
        /// Writes the shift-set row keyed by its own Id; SyncSystemComparisonAsync calls it before
        /// SyncSystemShiftsAsync, so the set is written before its shifts.
        /// </summary>
        private async Task SyncSystemShiftSetAsync(SystemShiftSet systemShiftSet)
        {
            var idParam = new SqlParameter("@id", systemShiftSet.Id);
            var isLoadingShiftSetParam = new SqlParameter("@IsUsingAuditData", systemShiftSet.IsUsingAuditData);
            var flowUnitTypeIdParam = new SqlParameter("@FlowUnitTypeId", systemShiftSet.FlowUnitTypeId);
            var dateCreatedParam = new SqlParameter("@dateCreated", systemShiftSet.DateCreated);

            await Context.Database.ExecuteSqlCommandAsync(
                "exec dbo.[SyncSystemShiftSet] @id, @IsUsingAuditData, @FlowUnitTypeId, @dateCreated",
                idParam, isLoadingShiftSetParam, flowUnitTypeIdParam, dateCreatedParam);
        }

        /// <summary>
        /// Writes a system's utility row. A null Name is sent as an empty string, while BaseRate
        /// and DemandRate go through as they are.
        /// </summary>
        private async Task SyncSystemUtilityAsync(SystemUtility utility)
        {
            var idParam = new SqlParameter("@id", utility.Id);
            var nameParam = new SqlParameter("@Name", utility.Name ?? string.Empty);
            var baseRateParam = new SqlParameter("@BaseRate", utility.BaseRate);
            var demandRateParam = new SqlParameter("@DemandRate", utility.DemandRate);
            var dateCreatedParam = new SqlParameter("@dateCreated", utility.DateCreated);

            await Context.Database.ExecuteSqlCommandAsync(
                "exec dbo.[SyncSystemUtility] @id, @name, @baseRate, @demandRate, @dateCreated", idParam, nameParam,
                baseRateParam, demandRateParam, dateCreatedParam);
        }

        /// <summary>
        /// Same pattern for the site: City falls back to an empty string, and the numeric fields
        /// are passed directly.
        /// </summary>
        private async Task SyncSystemSiteAsync(SystemSite site)
        {
            var idParam = new SqlParameter("@id", site.Id);
            var cityParam = new SqlParameter("@City", site.City ?? string.Empty);
            var elevationParam = new SqlParameter("@Elevation", site.Elevation);
            var averageTempParam = new SqlParameter("@AverageTemperature", site.AverageTemperature);
            var averageHumidityParam = new SqlParameter("@AverageHumidity", site.AverageHumidity);
            var dateCreatedParam = new SqlParameter("@dateCreated", site.DateCreated);

            await Context.Database.ExecuteSqlCommandAsync(
                "exec dbo.[SyncSystemSite] @id, @city, @elevation, @averageTemperature, @averageHumidity, @dateCreated",
                idParam, cityParam, elevationParam, averageTempParam, averageHumidityParam, dateCreatedParam);
        }

        /// <summary>
        /// Builds one row for each system of a system comparison and tags each with simulatorId in
        /// SimulatorSystemComparison_Id.
        /// </summary>
        private async Task SyncSimulatorSystemsAsync(Guid simulatorId, ICollection<SimulatorSystem> systems)
        {
            var schema = new List<SqlMetaData>(1)
            {
                new SqlMetaData("Id", SqlDbType.UniqueIdentifier),
                new SqlMetaData("Index", SqlDbType.Int),
                new SqlMetaData("Name", SqlDbType.NVarChar, 1000),
                new SqlMetaData("Description", SqlDbType.NVarChar, 1000),
                new SqlMetaData("SystemVolume", SqlDbType.Decimal, 38, 18),
                new SqlMetaData("SequencingMode", SqlDbType.NVarChar, 1000),
                new SqlMetaData("Color", SqlDbType.NVarChar, 1000),
                new SqlMetaData("IsBaseSystem", SqlDbType.Bit),
                new SqlMetaData("IsOn", SqlDbType.Bit),
                new SqlMetaData("IsLockedAuditSystem", SqlDbType.Bit),
                new SqlMetaData("ShiftSetId", SqlDbType.UniqueIdentifier),
                new SqlMetaData("DateCreated", SqlDbType.DateTime2),
                new SqlMetaData("SimulatorSystemComparison_Id", SqlDbType.UniqueIdentifier)
            }.ToArray();

            List<SqlDataRecord> table = null;

            if (systems != null && systems.Any())
            {
                table = new List<SqlDataRecord>();

                foreach (var system in systems)
                {
                    var tableRow = new SqlDataRecord(schema);

                    tableRow.SetGuid(0, system.Id);
                    tableRow.SetInt32(1, system.Index);
                    tableRow.SetString(2, system.Name);
                    tableRow.SetString(3, system.Description);
                    tableRow.SetDecimal(4, system.SystemVolume);
                    tableRow.SetString(5, system.SequencingMode);
                    tableRow.SetString(6, system.Color);
                    tableRow.SetBoolean(7, system.IsBaseSystem);
                    tableRow.SetBoolean(8, system.IsOn);
                    tableRow.SetBoolean(9, system.IsLockedAuditSystem);
                    // A system without a shift set still gets a value in ShiftSetId, Guid.Empty,
                    // because SetGuid takes a non-nullable Guid.
                    tableRow.SetGuid(10, system.ShiftSetId ?? Guid.Empty);
                    tableRow.SetDateTime(11, system.DateCreated);
                    tableRow.SetGuid(12, simulatorId);

                    table.Add(tableRow);
                }
            }

            var pCompressorTable = new SqlParameter
            {
                SqlDbType = SqlDbType.Structured,
                Direction = ParameterDirection.Input,
                ParameterName = "items",
                TypeName = "[dbo].[SimulatorSystemType]",
                Value = table,
            };

            var pSimulatorId = new SqlParameter("@simulatorId", simulatorId);
            await Context.Database.ExecuteSqlCommandAsync($"exec SyncSimulatorSystems @simulatorId, @items", pSimulatorId, pCompressorTable);
        }

        /// <summary>
        /// Writes the base simulator row shared by all three comparison kinds; each type-specific
        /// sync calls it first.
        /// </summary>
        private async Task SyncSimulatorAsync(Simulator simulator)
        {
            var idParam = new SqlParameter("@id", simulator.Id);
            var projectIdParam = new SqlParameter("@projectId", simulator.ProjectId);
            var typeIdParam = new SqlParameter("@simulatorTypeId", simulator.SimulatorTypeId);
            var nameParam = new SqlParameter("@name", simulator.Name);
            var dateCreatedParam = new SqlParameter("@dateCreated", simulator.DateCreated);
            var dateModifiedParam = new SqlParameter("@dateModified", simulator.DateModified);

            await Context.Database.ExecuteSqlCommandAsync(
                "exec dbo.[SyncSimulator] @id, @projectId, @simulatorTypeId, @name, @dateCreated, @dateModified",
                idParam, projectIdParam, typeIdParam, nameParam, dateCreatedParam, dateModifiedParam);
        }

        /// <summary>
        /// Writes only LifeCycleYears and DateCreated for the comparison; its systems are sent
        /// separately.
        /// </summary>
        private async Task SyncSimulatorSystemComparisonAsync(SimulatorSystemComparison systemComparison)
        {
            var idParam = new SqlParameter("@id", systemComparison.Id);
            var lifeCycleYearsParam = new SqlParameter("@lifeCycleYears", systemComparison.LifeCycleYears);
            var dateCreatedParam = new SqlParameter("@dateCreated", systemComparison.DateCreated);

            await Context.Database.ExecuteSqlCommandAsync(
                "exec dbo.[SyncSimulatorSystemComparison] @id, @lifeCycleYears, @dateCreated",
                idParam, lifeCycleYearsParam, dateCreatedParam);
        }

        /// <summary>
        /// Like SyncAsync for the project, customer and audit, but every simulator is passed to the
        /// simulator repository. No measurements or simulator rows are deleted first, so simulators
        /// absent from the graph are not removed by this method.
        /// </summary>
        public async Task SyncFullAsync(Project project)
        {
            await SyncProjectAsync(project);
            await SyncProjectCustomerAsync(project.ProjectCustomer);

            // Calls the audit repository directly, while SyncAsync goes through SyncAirAuidtAsync;
            // both end in the same call.
            await _airAuditRepository.SyncAsync(project.AirAudit);
            
            foreach (var simulator in project.Simulators)
            {
                // Each simulator is synced and awaited before the next, so a failure stops the
                // loop with the earlier simulators already written.
                await _simulatorRepository.SyncAsync(simulator);
            }
        }
    
        /// <summary>
        /// Returns without writing when the project has no customer. The passed customer object
        /// itself is changed when its date is replaced.
        /// </summary>
        private async Task SyncProjectCustomerAsync(ProjectCustomer customer)
        {
            if (customer is null) return;

            // Fix null dates
            if (customer.DateCreated.Year < 2000)
            {
                customer.DateCreated = DateTime.Now;
            }

            var idParam = new SqlParameter("@id", customer.Id);
            // Name falls back to an empty string here, while SaveProjectCustomerAsync sends Name
            // as it is.
            var customerNameParam = new SqlParameter("@Name", customer.Name ?? string.Empty);
            var websiteParam = new SqlParameter("@Website", customer.Website ?? string.Empty);
            var phoneNumberParam = new SqlParameter("@PhoneNumber", customer.PhoneNumber ?? string.Empty);
            var addressParam = new SqlParameter("@Address", customer.Address ?? string.Empty);
            var cityParam = new SqlParameter("@City", customer.City ?? string.Empty);
            var stateParam = new SqlParameter("@State", customer.State ?? string.Empty);
            var postalCodeParam = new SqlParameter("@PostalCode", customer.PostalCode ?? string.Empty);
            var dateCreatedParam = new SqlParameter("@dateCreated", customer.DateCreated);

            await this.Context.Database
                .ExecuteSqlCommandAsync("exec dbo.[SyncProjectCustomer] @id, @Name, @Website, @PhoneNumber, @Address, @City, @State, @PostalCode, @dateCreated",
                    idParam, customerNameParam, websiteParam, phoneNumberParam, addressParam, cityParam, stateParam, postalCodeParam, dateCreatedParam);
        }

        /// <summary>
        /// Unlike SaveProjectAsync, this passes both DateCreated and DateModified, so the caller's
        /// timestamps are sent to the procedure as they are held on the object.
        /// </summary>
        private async Task SyncProjectAsync(Project project)
        {
            var idParam = new SqlParameter("@id", project.Id);
            var userParam = new SqlParameter("@UserProfileId", project.UserProfileId);
            var customerParam = new SqlParameter("@CustomerId", project.CustomerId);
            var nameParam = new SqlParameter("@Name", project.Name);
            var dateCreatedParam = new SqlParameter("@dateCreated", project.DateCreated);
            var dateModifiedParam = new SqlParameter("@dateModified", project.DateModified);

            await Context.Database.ExecuteSqlCommandAsync(
                    "exec dbo.[SyncProject] @id, @UserProfileId, @CustomerId, @Name, @dateCreated, @dateModified",
                    idParam, userParam, customerParam, nameParam, dateCreatedParam, dateModifiedParam);
        }

        /// <summary>
        /// Looks the project up through the Entities set and calls SaveProjectPlaceholder with the
        /// given user and customer Ids only when it is missing. An existing project is left
        /// unchanged even if its user or customer differ, and nothing tells the caller which branch
        /// ran.
        /// </summary>
        public async Task GetExistingOrAddPlaceholderAsync(Guid id, Guid userProfileId, Guid customerId)
        {
            var result = await Entities.FirstOrDefaultAsync(x => x.Id == id);

            // Returns early when a row was found.
            if (!(result is null)) return;

            var idParam = new SqlParameter("@Id", id);
            var userProfileParam = new SqlParameter("@UserProfileId", userProfileId);
            var customerParam = new SqlParameter("@customerId", customerId);
            
            
            await Context.Database.ExecuteSqlCommandAsync(
                 "exec dbo.[SaveProjectPlaceholder] @Id, @UserProfileId, @customerId", idParam,
                    userProfileParam, customerParam);
        }

        /// <summary>
        /// Raw SQL that returns Id and DateModified for the user's projects. The column names must
        /// match EntityDate's property names for EF to map them.
        /// </summary>
        public async Task<IList<EntityDate>> GetProjectDatesAsync(Guid userProfileId)
        {
            var idParam = new SqlParameter("@id", userProfileId);

            return await Context.Database
                .SqlQuery<EntityDate>("select Id, DateModified from dbo.Project where UserProfileId = @id", idParam)
                .ToListAsync();
        }

        public async Task<IList<ProjectHeader>> GetAllHeadersAsync()
        {
            // Works only when the repository was built with BelranorDataContext. With
            // ApiDataContext the cast throws InvalidCastException.
            return await ((((BelranorDataContext) Context)).ProjectHeaders).ToListAsync();
        }

        /// <summary>
        /// Writes the project row, then lets the audit repository save the audit's data files;
        /// contacts, customer and simulators are not touched.
        /// </summary>
        public async Task SaveDataFilesAsync(Project project)
        {
            await SaveProjectAsync(project);
            await _airAuditRepository.SaveDataFilesAsync(project.AirAudit);
        }

        /// <summary>
        /// Tracked rows filtered by CustomerId, with no children included; an unknown customer
        /// gives an empty list.
        /// </summary>
        public async Task<IList<Project>> GetByCustomerAsync(Guid id)
        {
            return await Entities.Where(p => p.CustomerId == id).ToListAsync();
        }

        /// <summary>
        /// Sends only Id, user, customer and name. No dates are passed, unlike SyncProjectAsync.
        /// </summary>
        private async Task SaveProjectAsync(Project project)
        {
            var idParam = new SqlParameter("@Id", project.Id);
            var userProfileIdParam = new SqlParameter("@UserProfileId", project.UserProfileId);
            var customerIdParam = new SqlParameter("@customerId", project.CustomerId);
            var nameParam = new SqlParameter("@name", project.Name);

            await this.Context.Database
                .ExecuteSqlCommandAsync("exec dbo.[SaveProject] @Id, @UserProfileId, @customerId, @name",
                    idParam, userProfileIdParam, customerIdParam, nameParam);
        }
    }
}
