/*
 * Reads and writes simulators of a project, each owning one of three comparison trees picked by
 * SimulatorTypeId 1, 2 or 3: controls, basic compressors, or systems with compressors, shifts,
 * site and utility. Reads go through Entity Framework with eager loading and no change tracking,
 * then re-sort child collections in memory by their index fields. The Save paths call one stored
 * procedure per row, writing parents before children so each child carries the Guid its parent's
 * procedure returned. They then delete stored children whose Id is missing from the update,
 * comparing against a snapshot read before any write. The Sync paths send whole child sets as
 * table-valued parameters that include creation dates, and the Delete paths pass a simulator id to
 * one procedure per type.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.SqlServer.Server;
using Belranor.AirSuite.Core.Simulators;
using Belranor.AirSuite.Core.Simulators.SystemComparisons;
using Belranor.AirSuite.Core.SimulatorModels;
using Belranor.AirSuite.Core.SimulatorModels.SystemComparisons;
using Belranor.AirSuite.Repository.Data;
using Belranor.AirSuite.Repository.Interfaces;

namespace Belranor.AirSuite.Repository.SimulatorRepositories
{
    /// <summary>
    /// Entities and Context come from BaseRepository. This class writes only through procedure
    /// calls on Context.Database and never calls SaveChanges, so editing an entity returned from
    /// here does not persist it unless it is passed back into a Save or Sync method.
    /// </summary>
    public class SimulatorRepository : BaseRepository<Core.SimulatorModels.Simulator>, ISimulatorRepository
    {
        /// <summary>
        /// Both constructors pass their context straight to the base. Every method below uses only
        /// the inherited Entities and Context, so it behaves the same whichever context type built
        /// the repository.
        /// </summary>
        public SimulatorRepository(BelranorDataContext context) : base(context)
        {
        }

        public SimulatorRepository(ApiDataContext context) : base(context)
        {
        }

        /// <summary>
        /// Loads every simulator of a project with all three comparison branches eagerly loaded,
        /// then puts each child collection into a fixed index order so callers can rely on list
        /// position.
        /// </summary>
        public async Task<IList<Core.SimulatorModels.Simulator>> GetByProjectIdAsync(Guid projectId)
        {
            // The three Include paths load basic compressors with their specs, the controls, and
            // the systems with their compressors and specs, whatever the simulator's type; the
            // null checks below cover simulators without a given branch. The outer list is ordered
            // by DateCreated, oldest first, and an unknown project yields an empty list.
            var result = await Entities
                .Where(c => c.ProjectId.Equals(projectId))
                .AsNoTracking()
                .Include(p => p.BasicComparison.Compressors.Select(c => c.CompressorSpecs))
                .Include(p => p.ControlComparison.Controls)
                .Include(p => p.SystemComparison.Systems.Select(c => c.Compressors.Select(s => s.CompressorSpecs)))
                .AsNoTracking()
                .OrderBy(x => x.DateCreated)
                .ToListAsync();

            // Include gives no order to the collections it loads, so each branch is sorted here
            // after the query. Assigning a new sorted List is what changes the order callers see;
            // for example, compressors loaded with CompressorIndex 2, 0, 1 end up as 0, 1, 2.
            foreach (var sim in result.Where(x => x.BasicComparison != null))
            {
                sim.BasicComparison.Compressors = sim.BasicComparison.Compressors.OrderBy(x => x.CompressorIndex)
                    .ToList();
                foreach (var sc in sim.BasicComparison.Compressors)
                {
                    // Measurements is not one of the Include paths, so it is checked for null and
                    // emptiness before sorting by Index. When it was not loaded it is left as is.
                    if (sc.Measurements != null && sc.Measurements.Any())
                    {
                        sc.Measurements = sc.Measurements.OrderBy(x => x.Index).ToList();
                    }
                }
            }

            // Controls are ordered by ControlIndex, the same field the control save writes for
            // each control.
            foreach (var sim in result.Where(x => x.ControlComparison != null))
            {
                sim.ControlComparison.Controls = sim.ControlComparison.Controls.OrderBy(x => x.ControlIndex).ToList();
            }

            // Systems, then each system's compressors and shifts, are ordered by their Index
            // values. Unlike Measurements, Compressors and ShiftSet.Shifts are sorted without a
            // null check, so each system has to arrive with its ShiftSet and both collections
            // populated.
            foreach (var sim in result.Where(x => x.SystemComparison != null))
            {
                sim.SystemComparison.Systems = sim.SystemComparison.Systems.OrderBy(x => x.Index).ToList();
                foreach (var system in sim.SystemComparison.Systems)
                {
                    system.Compressors = system.Compressors.OrderBy(x => x.Index).ToList();
                    system.ShiftSet.Shifts = system.ShiftSet.Shifts.OrderBy(x => x.Index).ToList();
                }
            }

            // The same untracked objects, now with re-sorted child lists, go back to the caller;
            // an unknown project gives an empty list.
            return result;
        }

        /// <summary>
        /// Returns simulators whose DateModified is at or after the threshold, so a record modified
        /// exactly at the threshold is included. Unlike GetByProjectIdAsync, it neither orders the
        /// result nor sorts the children, so collection order is whatever the query produced.
        /// </summary>
        public async Task<IList<Core.SimulatorModels.Simulator>> GetAfterDateAsync(DateTime thresholdDate)
        {
            var result = await Entities.AsNoTracking()
                .Where(x => x.DateModified >= thresholdDate)
                .Include(p => p.BasicComparison.Compressors.Select(c => c.CompressorSpecs))
                .Include(p => p.ControlComparison.Controls)
                .Include(p => p.SystemComparison.Systems.Select(c => c.Compressors.Select(s => s.CompressorSpecs)))
                .AsNoTracking()
                .ToListAsync();
            return result;
        }

        /// <summary>
        /// Saves a control-comparison simulator in three stages: the simulator row, the comparison
        /// row, then each control. It finishes by deleting stored controls that are missing from
        /// the update. Ids returned by the procedures are written back onto the passed objects, so
        /// the caller's graph holds stored ids afterwards.
        /// </summary>
        public async Task SaveControlComparisonAsync(Core.SimulatorModels.Simulator updated)
        {
            // The snapshot has to be read before any write so it reflects what was stored. For a
            // new simulator it is null, and the deletion step at the end is skipped.
            var existing = await Entities.AsNoTracking().FirstOrDefaultAsync(x => x.Id == updated.Id);

            // The Guid from SaveSimulatorAsync becomes both the comparison's Id and the
            // simulator's Id. The comparison row therefore shares the simulator's key, and a newly
            // created simulator's id reaches every child written below.
            updated.ControlComparison.Id = await SaveSimulatorAsync(updated);
            updated.Id = updated.ControlComparison.Id;

            // The comparison row is written before the loop because each control is stamped with
            // the comparison's Id as its parent.
            await SaveSimulatorControlComparisonAsync(updated.ControlComparison);

            foreach (var control in updated.ControlComparison.Controls)
            {
                // Setting the parent id before saving lets a control created on the client side be
                // attached to this comparison. The Guid returned is written back, so new controls
                // carry their stored id into the deletion diff that follows.
                control.SimulatorControlComparisonId = updated.ControlComparison.Id;
                control.Id = await SaveSimulatorControlAsync(control);
            }

            // Deletion runs only after every save, so the diff sees the ids the procedures just
            // assigned. A control new in this save gets an id not found in the snapshot, so it is
            // never picked for deletion.
            if (existing != null)
            {
                await DeleteControlsAsync(updated.ControlComparison, existing.ControlComparison);
            }
        }

        /// <summary>
        /// Saves a basic-comparison simulator: simulator row, comparison row, then each compressor
        /// with its specs and measurements. Stored measurements and compressors missing from the
        /// update are deleted afterwards. The order lets every child be written with its parent's
        /// returned Guid.
        /// </summary>
        public async Task SaveBasicComparisonAsync(Core.SimulatorModels.Simulator updated)
        {
            var existing = await Entities.AsNoTracking().FirstOrDefaultAsync(x => x.Id == updated.Id);

            // The simulator's returned Guid is reused as the basic comparison's key, the same
            // sharing used by the control and system paths.
            updated.BasicComparison.Id = await SaveSimulatorAsync(updated);
            updated.Id = updated.BasicComparison.Id;

            await SaveSimulatorBasicComparisonAsync(updated.BasicComparison);

            // Each compressor is stamped with the comparison id before its own save. The
            // compressor Guid returned is then used as the owner id for its specs and
            // measurements, so neither can be written before this call.
            foreach (var compressor in updated.BasicComparison.Compressors)
            {
                compressor.SimulatorBasicComparisonId = updated.BasicComparison.Id;
                compressor.Id = await SaveSimulatorBasicComparisonCompressorAsync(compressor);

                // Save CompressorSpecs; a compressor without specs has none, as in the specs sync.
                if (compressor.CompressorSpecs != null)
                    compressor.CompressorSpecs.Id =
                        await SaveBasicCompressorSpecsAsync(compressor.Id, compressor.CompressorSpecs);

                // Save Simulator measurements.
                var existingCompressor =
                    existing?.BasicComparison?.Compressors.FirstOrDefault(x => x.Id == compressor.Id);
                // The stored compressor is looked up by the id just returned, and a compressor new
                // in this save finds no match. Each measurement is saved under the compressor id,
                // and its returned Guid is written back before the per-compressor deletion diff
                // runs.
                foreach (var m in compressor.SimulatorMeasurements)
                {
                    m.Id = await SaveBasicSimulatorCompressorMeasurement(compressor.Id, m);
                }

                // Stale measurements are removed only when the compressor already existed; a new
                // compressor has nothing stored to prune.
                if (existingCompressor != null)
                {
                    DeleteBasicMeasurements(compressor, existingCompressor);
                }
            }

            // Compressors removed from the update are deleted last, after every surviving
            // compressor and its children have been written. Example: stored A and B, updated A
            // plus a new C, so only B is deleted.
            if (existing != null)
            {
                await DeleteBasicComparisonCompressor(updated.BasicComparison, existing.BasicComparison);
            }
        }

        /// <summary>
        /// Saves a system-comparison simulator in nested order: simulator, comparison, then for
        /// each system its row, compressors with specs and measurements, shift set and shifts, site
        /// and utility. Stale children are then pruned per system, and stale systems are pruned
        /// last.
        /// </summary>
        public async Task SaveSystemComparisonAsync(Core.SimulatorModels.Simulator updated)
        {
            var existing = await Entities.AsNoTracking().FirstOrDefaultAsync(x => x.Id == updated.Id);

            // As in the other save paths, the comparison takes the simulator's Guid as its own Id.
            updated.SystemComparison.Id = await SaveSimulatorAsync(updated);
            updated.Id = updated.SystemComparison.Id;

            await SaveSimulatorSystemComparison(updated.SystemComparison);

            foreach (var system in updated.SystemComparison.Systems)
            {
                // Each system is written under the comparison id, and the Guid returned becomes
                // its Id.
                system.Id = await SaveSimulatorSystemAsync(updated.SystemComparison.Id, system);
                // Site, Utility and ShiftSet are given the system's Id as their key, so each is
                // stored one-to-one with its system. ShiftSet.Id is replaced below by whatever
                // SaveSystemShiftSetAsync returns.
                system.Site.Id = system.Id;
                system.Utility.Id = system.Id;
                system.ShiftSet.Id = system.Id;

                // The stored system is matched by the Id just returned, so a newly added system
                // has no match and skips the per-system pruning.
                var existingSystem = existing?.SystemComparison.Systems.FirstOrDefault(x => x.Id == system.Id);

                foreach (var compressor in system.Compressors)
                {
                    // The compressor is linked to its system before saving. Its returned Guid then
                    // keys both the specs and the measurement rows, which are written with the
                    // system id as well.
                    compressor.SimulatorSystemId = system.Id;
                    compressor.Id = await SaveSystemCompressorAsync(compressor);
                    // The Guid returned for the specs is not written back, so CompressorSpecs.Id
                    // keeps the value the caller supplied.
                    await SaveSystemCompressorSpecsAsync(system.Id, compressor.Id, compressor.CompressorSpecs);

                    var existingCompressor =
                        existingSystem?.Compressors.FirstOrDefault(x => x.Id == compressor.Id);

                    // Every measurement is saved under both the system id and the compressor id,
                    // and its returned Guid is written back before the diff against the stored
                    // compressor.
                    foreach (var m in compressor.SimulatorMeasurements)
                    {
                        m.Id = await SaveSystemSimulatorCompressorMeasurement(system.Id, compressor.Id, m);
                    }

                    if (existingCompressor != null)
                    {
                        await DeleteMeasurementsAsync(compressor, existingCompressor);
                    }
                }

                // The shift set is saved before its shifts because each shift is written with
                // ShiftSet.Id. The Guid returned here replaces the system id assigned above.
                system.ShiftSet.Id = await SaveSystemShiftSetAsync(system.ShiftSet);
                foreach (var shift in system.ShiftSet.Shifts)
                {
                    shift.Id = await SaveSystemShiftAsync(system.ShiftSet.Id, shift);
                }

                // Site and utility are written with the system's Id set above. Their returned
                // Guids are not used.
                await SaveSystemSiteAsync(system.Site);
                await SaveSystemUtilityAsync(system.Utility);

                // Per-system pruning runs after all of that system's compressors and shifts are
                // saved, so new children already hold ids that do not match the snapshot.
                if (existingSystem != null)
                {
                    await DeleteCompressorsAsync(system, existingSystem);
                    await DeleteShiftsAsync(system.ShiftSet, existingSystem.ShiftSet);
                }
            }

            // Systems removed from the update are deleted only after every remaining system and
            // its children have been written.
            if (existing != null)
            {
                await DeleteSystemsAsync(updated.SystemComparison, existing.SystemComparison);
            }
        }

        /// <summary>
        ///     Deletes any children of an existing project that is not found in the data provided.
        /// </summary>
        public async Task DeleteAsync(Guid projectId,
            IList<Core.SimulatorModels.Simulator> updatedSimulators)
        {
            // Only the project's simulator rows are read, without children; deletion of child rows
            // is left to the per-type procedures below.
            var existing = await Entities.AsNoTracking()
                .Where(x => x.ProjectId == projectId)
                .ToListAsync();
            // A stored simulator is deleted when no updated simulator has its Id. Example: stored
            // S1, S2 and S3 with updated S1 and S3 deletes S2. An empty update list makes All true
            // for every row, so all of the project's simulators are deleted.
            var deleted = existing.Where(x => updatedSimulators.All(y => y.Id != x.Id))
                .ToList();
            foreach (var child in deleted)
            {
                // The type id picks the deletion procedure: 1 for controls, 2 for basic, 3 for
                // system comparisons. A simulator with any other type id matches none of the
                // checks and is left in place.
                if (child.SimulatorTypeId == 1)
                {
                    await DeleteControlsComparisonAsync(child.Id);
                }

                if (child.SimulatorTypeId == 2)
                {
                    await DeleteBasicComparisonAsync(child.Id);
                }

                if (child.SimulatorTypeId == 3)
                {
                    await DeleteSystemComparisonAsync(child.Id);
                }
            }
        }

        /// <summary>
        /// Deletes one simulator using the type id on the passed object, without reading the store.
        /// The caller's SimulatorTypeId must match the stored one, or the procedure chosen will not
        /// be the one for that simulator's tree.
        /// </summary>
        public async Task DeleteAsync(Core.SimulatorModels.Simulator simulator)
        {
            if (simulator.SimulatorTypeId == 1)
            {
                await DeleteControlsComparisonAsync(simulator.Id);
            }

            if (simulator.SimulatorTypeId == 2)
            {
                await DeleteBasicComparisonAsync(simulator.Id);
            }

            if (simulator.SimulatorTypeId == 3)
            {
                await DeleteSystemComparisonAsync(simulator.Id);
            }
        }

        /// <summary>
        /// Each per-type deletion sends the simulator id as one parameter to its procedure. Which
        /// rows are removed, and in what order, is decided inside the procedure.
        /// </summary>
        private async Task DeleteControlsComparisonAsync(Guid simulatorId)
        {
            var simulatorIdParam = new SqlParameter("@id", simulatorId);
            await Context.Database.ExecuteSqlCommandAsync(
                "exec dbo.[DeleteControlsComparison] @id", simulatorIdParam);
        }

        /// <summary>
        /// Same single-parameter call, used for basic-comparison simulators (type 2).
        /// </summary>
        private async Task DeleteBasicComparisonAsync(Guid simulatorId)
        {
            var simulatorIdParam = new SqlParameter("@id", simulatorId);
            await Context.Database.ExecuteSqlCommandAsync(
                "exec dbo.[DeleteBasicComparison] @id", simulatorIdParam);
        }

        /// <summary>
        /// Same single-parameter call, used for system-comparison simulators (type 3).
        /// </summary>
        private async Task DeleteSystemComparisonAsync(Guid simulatorId)
        {
            var simulatorIdParam = new SqlParameter("@id", simulatorId);
            await Context.Database.ExecuteSqlCommandAsync(
                "exec dbo.[DeleteSystemComparison] @id", simulatorIdParam);
        }

        /// <summary>
        /// Returns the system comparison of the project's type-3 simulator. FirstAsync throws
        /// InvalidOperationException when the project has none, and with several matches no order
        /// is applied, so the row returned depends on the database. Child collections come back
        /// unsorted, and only systems, compressors and specs are eagerly loaded.
        /// </summary>
        public async Task<SimulatorSystemComparison> GetSystemComparisonAsync(Guid projectId)
        {
            var simulator = await Entities.AsNoTracking()
                .Where(c => c.ProjectId.Equals(projectId) && c.SimulatorTypeId == 3)
                .Include(x => x.SystemComparison.Systems.Select(c => c.Compressors.Select(s => s.CompressorSpecs)))
                .FirstAsync();
            return simulator.SystemComparison;
        }

        /// <summary>
        /// Runs its deletes with the blocking ExecuteSqlCommand, so SaveBasicComparisonAsync waits
        /// on each one without awaiting. ToList fixes the set to delete before any delete runs.
        /// Unlike the async deletion helpers, it does not change entry states afterwards.
        /// </summary>
        private void DeleteBasicMeasurements(
            SimulatorCagiCompressor updatedCompressor,
            SimulatorCagiCompressor existingCompressor)
        {
            // Each stored measurement that the update no longer holds is deleted by its Id, as the
            // system compressors' measurements are.
            foreach (var measurement in existingCompressor.Measurements.Where(c =>
                updatedCompressor.Measurements.All(x => x.Id != c.Id)).ToList())
            {
                Context.Database.ExecuteSqlCommand("exec dbo.[DeleteSimulatorCompressorMeasurement] @id", new SqlParameter("@id", measurement.Id));
            }
        }

        /// <summary>
        /// Writes one measurement row for a basic compressor and returns its Guid.
        /// SqlQuery&lt;Guid&gt;(...).FirstAsync(), used by every save helper, reads the first
        /// column of the first row the procedure returns and throws InvalidOperationException if it
        /// returns no row.
        /// </summary>
        private async Task<Guid> SaveBasicSimulatorCompressorMeasurement(Guid compressorId,
            SimulatorCompressorMeasurement measurement)
        {
            var id = new SqlParameter("@Id ", measurement.Id);
            var index = new SqlParameter("@index", measurement.Index);
            var name = new SqlParameter("@Name ", measurement.Name);
            var power = new SqlParameter("@PowerMeasurement ", measurement.PowerMeasurement);
            var flow = new SqlParameter("@FlowMeasurement ", measurement.FlowMeasurement);
            var pressure = new SqlParameter("@PressureMeasurement ", measurement.PressureMeasurement);

            var isDefaultMeasurement = new SqlParameter("@IsDefaultMeasurement ", measurement.IsDefaultMeasurement);

            var basicCompressorIdParam = new SqlParameter("@CompressorId ", compressorId);

            return await Context.Database
                .SqlQuery<Guid>(
                    "exec dbo.[SaveBasicSimulatorCompressorMeasurement] @id, @index, @Name, @PowerMeasurement, @FlowMeasurement, @PressureMeasurement, @IsDefaultMeasurement, @CompressorId",
                    id, index, name, power, flow, pressure, isDefaultMeasurement,
                    basicCompressorIdParam)
                .FirstAsync();
        }

        private async Task<Guid> SaveBasicCompressorSpecsAsync(Guid compressorId,
            Core.LibraryModels.CompressorSpecs compressorSpecs)
        {
            var id = new SqlParameter("@Id", compressorSpecs.Id);
            var ratedPackage = new SqlParameter("@RatedPackage", compressorSpecs.RatedPackage);
            var ratedFullLoadAirendPower =
                new SqlParameter("@RatedFullLoadAirendPower", compressorSpecs.RatedFullLoadAirendPower);
            var mainMotorEfficiency = new SqlParameter("@MainMotorEfficiency", compressorSpecs.MainMotorEfficiency);
            var auxPower = new SqlParameter("@AuxPower", compressorSpecs.AuxPower);
            var fanMotorEfficiency = new SqlParameter("@FanMotorEfficiency", compressorSpecs.FanMotorEfficiency);
            var ratedUnloadPower = new SqlParameter("@RatedUnloadPower", compressorSpecs.RatedUnloadPower);
            var ratedUnloadPercent = new SqlParameter("@RatedUnloadPercent", compressorSpecs.RatedUnloadPercent);
            var ratedFullLoadPressure = new SqlParameter("@RatedFullLoadPressure", compressorSpecs.RatedFullLoadPressure);
            var ratedFullLoadCapacity = new SqlParameter("@RatedFullLoadCapacity", compressorSpecs.RatedFullLoadCapacity);
            var blowDownTime = new SqlParameter("@BlowDownTime", compressorSpecs.BlowDownTime);
            var mechanicalDelay = new SqlParameter("@MechanicalDelay", compressorSpecs.MechanicalDelay);
            var startsPerHour = new SqlParameter("@StartsPerHour", compressorSpecs.StartsPerHour);
            var cycleTimeRequired = new SqlParameter("@CycleTimeRequired", compressorSpecs.CycleTimeRequired);
            var powerAt25Capacity = new SqlParameter("@PowerAt25Capacity", compressorSpecs.PowerAt25Capacity);
            var powerAt50Capacity = new SqlParameter("@PowerAt50Capacity", compressorSpecs.PowerAt50Capacity);
            var powerAt75Capacity = new SqlParameter("@PowerAt75Capacity", compressorSpecs.PowerAt75Capacity);
            var loadedPercent = new SqlParameter("@LoadedPercent", compressorSpecs.LoadedPercent);
            var isKnownRatedPackage = new SqlParameter("@IsKnownRatedPackage", compressorSpecs.IsKnownRatedPackage);
            var basicCompressorIdParam = new SqlParameter("@basicCompressorId", compressorId);

            // In the exec text the procedure's parameters are filled by position, while each @name
            // is bound by its SqlParameter name. Reordering the names in the text changes which
            // procedure parameter gets which value, even if the SqlParameter list stays as it is.
            return await Context.Database
                .SqlQuery<Guid>(
                    "exec dbo.[SaveBasicCompressorSpecs] @id, @RatedPackage, @RatedFullLoadAirendPower, @MainMotorEfficiency, @AuxPower,@FanMotorEfficiency,@RatedUnloadPower,@RatedUnloadPercent,@RatedFullLoadPressure,@RatedFullLoadCapacity,@BlowDownTime,@MechanicalDelay,@StartsPerHour,@CycleTimeRequired,@PowerAt25Capacity,@PowerAt50Capacity,@PowerAt75Capacity,@LoadedPercent,@IsKnownRatedPackage,@basicCompressorId",
                    id, ratedPackage, ratedFullLoadAirendPower, mainMotorEfficiency, auxPower, fanMotorEfficiency,
                    ratedUnloadPower, ratedUnloadPercent, ratedFullLoadPressure, ratedFullLoadCapacity,
                    blowDownTime, mechanicalDelay, startsPerHour, cycleTimeRequired, powerAt25Capacity,
                    powerAt50Capacity, powerAt75Capacity, loadedPercent, isKnownRatedPackage,
                    basicCompressorIdParam)
                .FirstAsync();
        }

        /// <summary>
        /// Writes the basic comparison's settings row. Callers have already set its Id to the
        /// simulator's Guid, so it is stored under the simulator's key.
        /// </summary>
        private async Task<Guid> SaveSimulatorBasicComparisonAsync(
            SimulatorBasicComparison basicComparison)
        {
            var id = new SqlParameter("@id", basicComparison.Id);
            var systemVolume = new SqlParameter("@systemVolume", basicComparison.SystemVolume);
            var loadPressure = new SqlParameter("@loadPressure", basicComparison.LoadPressure);
            var unloadPressure = new SqlParameter("@unloadPressure", basicComparison.UnloadPressure);
            var averageFlow = new SqlParameter("@averageFlow", basicComparison.AverageFlow);
            var includeAnnualCost = new SqlParameter("@includeAnnualCost", basicComparison.IncludeAnnualCost);
            var powerCost = new SqlParameter("@powerCost", basicComparison.PowerCost);
            var annualOperatingHours = new SqlParameter("@annualOperatingHours", basicComparison.AnnualOperatingHours);
            return await Context.Database
                .SqlQuery<Guid>(
                    "exec dbo.[SaveSimulatorBasicComparison] @id, @systemVolume, @loadPressure, @unloadPressure, @averageFlow, @includeAnnualCost, @powerCost,@annualOperatingHours",
                    id, systemVolume, loadPressure, unloadPressure, averageFlow, includeAnnualCost, powerCost,
                    annualOperatingHours)
                .FirstAsync();
        }

        /// <summary>
        /// Writes one basic compressor row with 28 values and returns its Guid. A null CoolingType
        /// is sent as an empty string, since a SqlParameter whose Value is null counts as not
        /// supplied.
        /// </summary>
        private async Task<Guid> SaveSimulatorBasicComparisonCompressorAsync(
            SimulatorCagiCompressor compressor)
        {
            var id = new SqlParameter("@id", compressor.Id);
            var simulatorBasicComparisonId =
                new SqlParameter("@SimulatorBasicComparisonId", compressor.SimulatorBasicComparisonId);
            var compressorIndex = new SqlParameter("@CompressorIndex", compressor.CompressorIndex);
            var originalLibraryCompressorId =
                new SqlParameter("@OriginalLibraryCompressorId", compressor.OriginalLibraryCompressorId);
            var name = new SqlParameter("@name", compressor.Name);
            var manufacturer = new SqlParameter("@Manufacturer", compressor.Manufacturer);
            var modelNumber = new SqlParameter("@ModelNumber", compressor.ModelNumber);
            var type = new SqlParameter("@Type", compressor.Type);
            var powerMeasurementIncludesHp =
                new SqlParameter("@PowerMeasurementIncludesHp", compressor.PowerMeasurementIncludesHp);
            var stages = new SqlParameter("@Stages", compressor.Stages);
            var controlType = new SqlParameter("@ControlType", compressor.ControlType);
            var coolingType = new SqlParameter("@CoolingType", compressor.CoolingType ?? string.Empty);
            var nominalHp = new SqlParameter("@NominalHp", compressor.NominalHp);
            var hasCagiCurve = new SqlParameter("@HasCagiCurve", compressor.HasCagiCurve);
            var hasCustomCurve = new SqlParameter("@HasCustomCurve", compressor.HasCustomCurve);
            var useCagiCurve = new SqlParameter("@UseCagiCurve", compressor.UseCagiCurve);
            var useGenericCurve = new SqlParameter("@UseGenericCurve", compressor.UseGenericCurve);
            var useCustomCurve = new SqlParameter("@UseCustomCurve", compressor.UseCustomCurve);
            var installationCost = new SqlParameter("@InstallationCost", compressor.InstallationCost);
            var annualMaintenanceCost = new SqlParameter("@AnnualMaintenanceCost", compressor.AnnualMaintenanceCost);
            var otherAnnualCost = new SqlParameter("@OtherAnnualCost", compressor.OtherAnnualCost);
            var loadPressure = new SqlParameter("@LoadPressure", compressor.LoadPressure);
            var unloadPressure = new SqlParameter("@UnloadPressure", compressor.UnloadPressure);
            var isOn = new SqlParameter("@IsOn", compressor.IsOn);
            var isSimulated = new SqlParameter("@IsSimulated", compressor.IsSimulated);
            var color = new SqlParameter("@Color", compressor.Color);
            var lineWidth = new SqlParameter("@LineWidth", compressor.LineWidth);
            var hasCagiDataSheet = new SqlParameter("@HasCagiDataSheet", compressor.HasCagiDataSheet);
            return await Context.Database
                .SqlQuery<Guid>(
                    "exec dbo.[SaveSimulatorBasicComparisonCompressor] @id, @SimulatorBasicComparisonId, @CompressorIndex, @OriginalLibraryCompressorId, @name, @Manufacturer, @ModelNumber, @type, @powerMeasurementIncludesHp, @stages,@controlType,@coolingType, @nominalHp, @hasCagiCurve, @hasCustomCurve, @useCagiCurve, @useGenericCurve, @useCustomCurve, @installationCost, @annualMaintenanceCost,@otherAnnualCost, @loadPressure, @unloadPressure, @isOn, @isSimulated, @color, @lineWidth, @HasCagiDataSheet",
                    id, simulatorBasicComparisonId, compressorIndex, originalLibraryCompressorId, name, manufacturer,
                    modelNumber, type, powerMeasurementIncludesHp,
                    stages, controlType, coolingType, nominalHp, hasCagiCurve, hasCustomCurve, useCagiCurve,
                    useGenericCurve, useCustomCurve, installationCost,
                    annualMaintenanceCost, otherAnnualCost, loadPressure, unloadPressure, isOn, isSimulated, color,
                    lineWidth, hasCagiDataSheet)
                .FirstAsync();
        }

        /// <summary>
        /// Deletes, one procedure call each, the stored compressors whose Id is missing from the
        /// updated comparison. Each deleted object's entry is then set to Detached, so the context
        /// keeps no entry for a row the procedure removed.
        /// </summary>
        private async Task DeleteBasicComparisonCompressor(
            SimulatorBasicComparison updatedBasicComparison,
            SimulatorBasicComparison existingBasicComparison)
        {
            var deleted = existingBasicComparison.Compressors
                .Where(x => updatedBasicComparison.Compressors.All(y => y.Id != x.Id)).ToList();
            foreach (var compressor in deleted)
            {
                var id = new SqlParameter("@id", compressor.Id);
                await Context.Database.ExecuteSqlCommandAsync(
                    "exec dbo.[DeleteBasicCompressor] @id",
                    id);
                Context.Entry(compressor).State = EntityState.Detached;
            }
        }

        /// <summary>
        /// Writes the control comparison's settings row under the Id the caller has already set to
        /// the simulator's Guid.
        /// </summary>
        private async Task<Guid> SaveSimulatorControlComparisonAsync(
            SimulatorControlComparison controlComparison)
        {
            var id = new SqlParameter("@id", controlComparison.Id);
            var nominalHp = new SqlParameter("@NominalHp", controlComparison.NominalHp);
            var ratedFlow = new SqlParameter("@RatedFlow", controlComparison.RatedFlow);
            var ratedPressure = new SqlParameter("@RatedPressure", controlComparison.RatedPressure);
            var loadPressure = new SqlParameter("@LoadPressure", controlComparison.LoadPressure);
            var unloadPressure = new SqlParameter("@UnloadPressure", controlComparison.UnloadPressure);
            return await Context.Database
                .SqlQuery<Guid>(
                    "exec dbo.[SaveSimulatorControlComparison] @id, @NominalHp, @RatedFlow, @RatedPressure, @LoadPressure, @UnloadPressure",
                    id, nominalHp, ratedFlow, ratedPressure, loadPressure,
                    unloadPressure)
                .FirstAsync();
        }

        /// <summary>
        /// Writes one control and returns its Guid. A null CompressorId is replaced by Guid.Empty,
        /// because a null Value would leave the procedure parameter unsupplied.
        /// </summary>
        private async Task<Guid> SaveSimulatorControlAsync(SimulatorControl control)
        {
            var id = new SqlParameter("@id", control.Id);
            var controlIndex = new SqlParameter("@controlIndex", control.ControlIndex);
            var simulatorControlComparisonId =
                new SqlParameter("@SimulatorControlComparisonId", control.SimulatorControlComparisonId);
            var compressorId = new SqlParameter("@CompressorId", control.CompressorId ?? Guid.Empty);
            var color = new SqlParameter("@Color", control.Color);
            var colorIndex = new SqlParameter("@ColorIndex", control.ColorIndex);
            var lineWidth = new SqlParameter("@LineWidth", control.LineWidth);
            var model = new SqlParameter("@Model", control.Model);
            var controlType = new SqlParameter("@ControlType", control.ControlType);
            var compressorType = new SqlParameter("@CompressorType", control.CompressorType);
            var unloadPowerPercent = new SqlParameter("@UnloadPowerPercent", control.UnloadPowerPercent);
            var blowDownCycleTime = new SqlParameter("@BlowDownCycleTime", control.BlowDownCycleTime);
            var systemVolume = new SqlParameter("@SystemVolume", control.SystemVolume);

            return await Context.Database
                .SqlQuery<Guid>(
                    "exec dbo.[SaveSimulatorControl] @id, @controlIndex, @SimulatorControlComparisonId, @CompressorId, @Color, @ColorIndex, @LineWidth, @Model, @ControlType, @CompressorType, @UnloadPowerPercent, @BlowDownCycleTime, @SystemVolume",
                    id, controlIndex, simulatorControlComparisonId, compressorId, color, colorIndex, lineWidth,
                    model, controlType,
                    compressorType, unloadPowerPercent, blowDownCycleTime, systemVolume)
                .FirstAsync();
        }

        /// <summary>
        /// Deletes stored controls whose Id no longer appears among the updated controls. Unlike
        /// the other diff helpers it leaves entry states unchanged.
        /// </summary>
        private async Task DeleteControlsAsync(SimulatorControlComparison updatedEntity,
            SimulatorControlComparison existingEntity)
        {
            var deleted = existingEntity.Controls.Where(x =>
                    updatedEntity.Controls.All(y => y.Id != x.Id))
                .ToList();
            foreach (var control in deleted)
            {
                var id = new SqlParameter("@id", control.Id);
                await Context.Database.ExecuteSqlCommandAsync(
                    "exec dbo.[DeleteControlsComparisonControl] @id", id);
            }
        }

        /// <summary>
        /// Deletes stored systems missing from the update and detaches each one. What happens to a
        /// deleted system's compressors, shifts, site and utility is left to the procedure.
        /// </summary>
        private async Task DeleteSystemsAsync(SimulatorSystemComparison updatedEntity,
            SimulatorSystemComparison existingEntity)
        {
            var deleted = existingEntity.Systems.Where(x =>
                    updatedEntity.Systems.All(y => y.Id != x.Id))
                .ToList();
            foreach (var system in deleted)
            {
                var id = new SqlParameter("@id", system.Id);
                await Context.Database.ExecuteSqlCommandAsync(
                    "exec dbo.[DeleteSimulatorSystem] @id", id);
                Context.Entry(system).State = EntityState.Detached;
            }
        }

        /// <summary>
        /// Compares the SimulatorMeasurements of the stored and updated system compressor and
        /// deletes, then detaches, each stored measurement that is gone.
        /// </summary>
        private async Task DeleteMeasurementsAsync(SystemCompressor updatedCompressor,
            SystemCompressor existingCompressor)
        {
            var deleted = existingCompressor.SimulatorMeasurements.Where(x =>
                    updatedCompressor.SimulatorMeasurements.All(
                        y => y.Id != x.Id))
                .ToList();
            foreach (var measurement in deleted)
            {
                var id = new SqlParameter("@id", measurement.Id);
                await Context.Database.ExecuteSqlCommandAsync(
                    "exec dbo.[DeleteSimulatorCompressorMeasurement] @id", id);
                Context.Entry(measurement).State = EntityState.Detached;
            }
        }

        /// <summary>
        /// Deletes stored shifts whose Id is missing from the updated shift set, then detaches
        /// each.
        /// </summary>
        private async Task DeleteShiftsAsync(ISystemShiftSet updatedEntity,
            ISystemShiftSet existingEntity)
        {
            var deleted = existingEntity.Shifts.Where(x =>
                    updatedEntity.Shifts.All(y => y.Id != x.Id))
                .ToList();
            foreach (var shift in deleted)
            {
                var id = new SqlParameter("@id", shift.Id);
                await Context.Database.ExecuteSqlCommandAsync(
                    "exec dbo.[DeleteSystemShift] @id", id);
                Context.Entry(shift).State = EntityState.Detached;
            }
        }

        /// <summary>
        /// Deletes a system's stored compressors that are missing from the update, then detaches
        /// each. It runs before DeleteShiftsAsync in SaveSystemComparisonAsync, though neither
        /// depends on the other.
        /// </summary>
        private async Task DeleteCompressorsAsync(ISimulatorSystem updatedSystem,
            ISimulatorSystem existingSystem)
        {
            var deleted = existingSystem.Compressors.Where(x =>
                    updatedSystem.Compressors.All(y => y.Id != x.Id))
                .ToList();
            foreach (var compressor in deleted)
            {
                var id = new SqlParameter("@id", compressor.Id);
                await Context.Database.ExecuteSqlCommandAsync(
                    "exec dbo.[DeleteSystemCompressor] @id", id);
                Context.Entry(compressor).State = EntityState.Detached;
            }
        }

        /// <summary>
        /// The first write of every save path. The procedure receives the caller's Id, project,
        /// type and name, and the Guid it returns becomes the key shared by the simulator and its
        /// comparison.
        /// </summary>
        private async Task<Guid> SaveSimulatorAsync(Core.SimulatorModels.Simulator simulator)
        {
            return await Context.Database.SqlQuery<Guid>("exec dbo.[SaveSimulator] @id, @projectId, @simulatorTypeId, @name",
                                        new SqlParameter("@id", simulator.Id),
                                        new SqlParameter("@projectId", simulator.ProjectId),
                                        new SqlParameter("@simulatorTypeId", simulator.SimulatorTypeId),
                                        new SqlParameter("@name", simulator.Name))
                                    .FirstAsync();
        }

        /// <summary>
        /// Writes the system comparison row, whose only setting is LifeCycleYears.
        /// </summary>
        private async Task<Guid> SaveSimulatorSystemComparison(
            SimulatorSystemComparison systemComparison)
        {
            var id = new SqlParameter("@id", systemComparison.Id);
            var lifeCycleYears = new SqlParameter("@lifeCycleYears", systemComparison.LifeCycleYears);

            return await Context.Database.SqlQuery<Guid>("exec dbo.[SaveSimulatorSystemComparison] @id, @lifeCycleYears",
                                        id, lifeCycleYears)
                                    .FirstAsync();
        }

        /// <summary>
        /// Writes one system under the given comparison id. A null ShiftSetId is sent as Guid.Empty
        /// so the parameter is always supplied.
        /// </summary>
        private async Task<Guid> SaveSimulatorSystemAsync(Guid comparisonId, SimulatorSystem system)
        {
            var id = new SqlParameter("@id", system.Id);
            var index = new SqlParameter("@index", system.Index);
            var name = new SqlParameter("@name", system.Name);
            var desc = new SqlParameter("@description", system.Description);
            var systemVolume = new SqlParameter("@systemVolume", system.SystemVolume);
            var sequencingMode = new SqlParameter("@sequencingMode", system.SequencingMode);
            var color = new SqlParameter("@color", system.Color);
            var isBaseSystem = new SqlParameter("@isBaseSystem", system.IsBaseSystem);
            var isOn = new SqlParameter("@isOn", system.IsOn);
            var isLockedAuditSystem = new SqlParameter("@isLockedAuditSystem", system.IsLockedAuditSystem);
            var shiftSetId = new SqlParameter("@shiftSetId", system.ShiftSetId ?? Guid.Empty);
            var comparisonIdParam = new SqlParameter("@simulatorSystemComparisonId", comparisonId);
            return await Context.Database
                .SqlQuery<Guid>(
                    "exec dbo.[SaveSimulatorSystem] @id, @index, @name, @description, @systemVolume, @sequencingMode, @color, @isBaseSystem, @isOn, @isLockedAuditSystem, @shiftSetId, @simulatorSystemComparisonId",
                    id, index, name, desc, systemVolume, sequencingMode, color, isBaseSystem, isOn,
                    isLockedAuditSystem, shiftSetId, comparisonIdParam)
                .FirstAsync();
        }

        /// <summary>
        /// Writes a system's utility rates. Its Id was set to the owning system's Id before this
        /// call.
        /// </summary>
        private async Task<Guid> SaveSystemUtilityAsync(SystemUtility utility)
        {
            var id = new SqlParameter("@id", utility.Id);
            var name = new SqlParameter("@name", utility.Name);
            var baseRate = new SqlParameter("@baseRate", utility.BaseRate);
            var demandRate = new SqlParameter("@demandRate", utility.DemandRate);
            return await Context.Database
                .SqlQuery<Guid>("exec dbo.[SaveSystemUtility] @id, @name, @baseRate, @demandRate", id, name,
                    baseRate, demandRate)
                .FirstAsync();
        }

        /// <summary>
        /// Writes a system's site conditions under the Id copied from the owning system.
        /// </summary>
        private async Task<Guid> SaveSystemSiteAsync(SystemSite site)
        {
            var id = new SqlParameter("@id", site.Id);
            var city = new SqlParameter("@city", site.City);
            var elevation = new SqlParameter("@elevation", site.Elevation);
            var averageTemp = new SqlParameter("@averageTemperature", site.AverageTemperature);
            var averageHumidity = new SqlParameter("@averageHumidity", site.AverageHumidity);
            return await Context.Database
                .SqlQuery<Guid>("exec dbo.[SaveSystemSite] @id, @city, @elevation, @averageTemperature, @averageHumidity",
                                        id, city, elevation, averageTemp, averageHumidity)
                .FirstAsync();
        }

        /// <summary>
        /// Writes one shift under the shift set's id, which is the Guid SaveSystemShiftSetAsync
        /// returned just before.
        /// </summary>
        private async Task<Guid> SaveSystemShiftAsync(Guid shiftSetId, SystemShift shift)
        {
            var id = new SqlParameter("@id", shift.Id);
            var index = new SqlParameter("@index", shift.Index);
            var shiftName = new SqlParameter("@shiftName", shift.ShiftName);
            var hoursPerShift = new SqlParameter("@hoursPerShift", shift.HoursPerShift);
            var daysPerWeek = new SqlParameter("@daysPerWeek", shift.DaysPerWeek);
            var weeksPerYear = new SqlParameter("@weeksPerYear", shift.WeeksPerYear);
            var requiredFlow = new SqlParameter("@requiredFlow", shift.RequiredFlow);
            var shiftSetIdParam = new SqlParameter("@shiftSetId", shiftSetId);
            return await Context.Database
                .SqlQuery<Guid>(
                    "exec dbo.[SaveSystemShift] @id, @index, @shiftName, @hoursPerShift, @daysPerWeek, @weeksPerYear, @requiredFlow, @shiftSetId",
                    id, index, shiftName, hoursPerShift, daysPerWeek, weeksPerYear, requiredFlow, shiftSetIdParam)
                .FirstAsync();
        }

        /// <summary>
        /// Writes the shift set row. The Guid returned replaces the system id the set was given
        /// earlier, and its shifts are then saved under that Guid.
        /// </summary>
        private async Task<Guid> SaveSystemShiftSetAsync(SystemShiftSet shiftSet)
        {
            var id = new SqlParameter("@id", shiftSet.Id);
            var isUsingAuditData = new SqlParameter("@isUsingAuditData", shiftSet.IsUsingAuditData);
            var flowUnitTypeId = new SqlParameter("@flowUnitTypeId", shiftSet.FlowUnitTypeId);
            return await Context.Database
                .SqlQuery<Guid>("exec dbo.[SaveSystemShiftSet] @id, @isUsingAuditData, @flowUnitTypeId", id,
                    isUsingAuditData, flowUnitTypeId)
                .FirstAsync();
        }

        /// <summary>
        /// Writes a measurement for a system compressor. Unlike the basic version, it identifies
        /// the owner by both the compressor id and the system id.
        /// </summary>
        private async Task<Guid> SaveSystemSimulatorCompressorMeasurement(Guid systemId, Guid compressorId,
            SimulatorCompressorMeasurement measurement)
        {
            var id = new SqlParameter("@Id ", measurement.Id);
            var index = new SqlParameter("@index", measurement.Index);
            var name = new SqlParameter("@Name ", measurement.Name);
            var power = new SqlParameter("@PowerMeasurement ", measurement.PowerMeasurement);
            var flow = new SqlParameter("@FlowMeasurement ", measurement.FlowMeasurement);
            var pressure = new SqlParameter("@PressureMeasurement ", measurement.PressureMeasurement);
            var isDefaultMeasurement = new SqlParameter("@IsDefaultMeasurement ", measurement.IsDefaultMeasurement);
            var compressorIdParam = new SqlParameter("@SystemCompressor_Id ", compressorId);
            var systemIdParam = new SqlParameter("@SystemCompressor_SimulatorSystemId", systemId);

            return await Context.Database
                .SqlQuery<Guid>(
                    "exec dbo.[SaveSystemSimulatorCompressorMeasurement] @id, @index, @Name, @PowerMeasurement, @FlowMeasurement, @PressureMeasurement, @IsDefaultMeasurement, @SystemCompressor_Id,@SystemCompressor_SimulatorSystemId",
                    id, index, name, power, flow, pressure, isDefaultMeasurement, compressorIdParam,
                    systemIdParam)
                .FirstAsync();
        }

        /// <summary>
        /// Writes a system compressor's specs with the same 19 values as the basic version, owned
        /// by the compressor and system ids instead of a basic compressor id.
        /// </summary>
        private async Task<Guid> SaveSystemCompressorSpecsAsync(Guid systemId, Guid compressorId,
            Core.LibraryModels.CompressorSpecs compressorSpecs)
        {
            var id = new SqlParameter("@Id ", compressorSpecs.Id);
            var ratedPackage = new SqlParameter("@RatedPackage ", compressorSpecs.RatedPackage);
            var ratedFullLoadAirendPower =
                new SqlParameter("@RatedFullLoadAirendPower ", compressorSpecs.RatedFullLoadAirendPower);
            var mainMotorEfficiency = new SqlParameter("@MainMotorEfficiency ", compressorSpecs.MainMotorEfficiency);
            var auxPower = new SqlParameter("@AuxPower ", compressorSpecs.AuxPower);
            var fanMotorEfficiency = new SqlParameter("@FanMotorEfficiency ", compressorSpecs.FanMotorEfficiency);
            var ratedUnloadPower = new SqlParameter("@RatedUnloadPower ", compressorSpecs.RatedUnloadPower);
            var ratedUnloadPercent = new SqlParameter("@RatedUnloadPercent ", compressorSpecs.RatedUnloadPercent);
            var ratedFullLoadPressure = new SqlParameter("@RatedFullLoadPressure ", compressorSpecs.RatedFullLoadPressure);
            var ratedFullLoadCapacity = new SqlParameter("@RatedFullLoadCapacity ", compressorSpecs.RatedFullLoadCapacity);
            var blowDownTime = new SqlParameter("@BlowDownTime ", compressorSpecs.BlowDownTime);
            var mechanicalDelay = new SqlParameter("@MechanicalDelay ", compressorSpecs.MechanicalDelay);
            var startsPerHour = new SqlParameter("@StartsPerHour ", compressorSpecs.StartsPerHour);
            var cycleTimeRequired = new SqlParameter("@CycleTimeRequired ", compressorSpecs.CycleTimeRequired);
            var powerAt25Capacity = new SqlParameter("@PowerAt25Capacity ", compressorSpecs.PowerAt25Capacity);
            var powerAt50Capacity = new SqlParameter("@PowerAt50Capacity ", compressorSpecs.PowerAt50Capacity);
            var powerAt75Capacity = new SqlParameter("@PowerAt75Capacity ", compressorSpecs.PowerAt75Capacity);
            var loadedPercent = new SqlParameter("@LoadedPercent ", compressorSpecs.LoadedPercent);
            var isKnownRatedPackage = new SqlParameter("@IsKnownRatedPackage ", compressorSpecs.IsKnownRatedPackage);
            var compressorIdParam = new SqlParameter("@SystemCompressor_Id ", compressorId);
            var systemIdParam = new SqlParameter("@SystemCompressor_SimulatorSystemId", systemId);

            return await Context.Database
                .SqlQuery<Guid>(
                    "exec dbo.[SaveSystemCompressorSpecs] @id, @RatedPackage, @RatedFullLoadAirendPower, @MainMotorEfficiency, @AuxPower,@FanMotorEfficiency,@RatedUnloadPower,@RatedUnloadPercent,@RatedFullLoadPressure,@RatedFullLoadCapacity,@BlowDownTime,@MechanicalDelay,@StartsPerHour,@CycleTimeRequired,@PowerAt25Capacity,@PowerAt50Capacity,@PowerAt75Capacity,@LoadedPercent,@IsKnownRatedPackage,@SystemCompressor_Id,@SystemCompressor_SimulatorSystemId",
                    id, ratedPackage, ratedFullLoadAirendPower, mainMotorEfficiency, auxPower, fanMotorEfficiency,
                    ratedUnloadPower, ratedUnloadPercent, ratedFullLoadPressure, ratedFullLoadCapacity,
                    blowDownTime, mechanicalDelay, startsPerHour, cycleTimeRequired, powerAt25Capacity,
                    powerAt50Capacity, powerAt75Capacity, loadedPercent, isKnownRatedPackage, compressorIdParam,
                    systemIdParam)
                .FirstAsync();
        }

        /// <summary>
        /// Writes one system compressor and returns its Guid. Unlike the basic compressor it also
        /// sends CompressorSpecsId, EquipmentCost and IsTrim, and it has no colour, line width or
        /// simulated flag.
        /// </summary>
        private async Task<Guid> SaveSystemCompressorAsync(SystemCompressor compressor)
        {
            var id = new SqlParameter("@id", compressor.Id);
            var systemId = new SqlParameter("@SimulatorSystemId", compressor.SimulatorSystemId);
            var index = new SqlParameter("@Index", compressor.Index);
            var name = new SqlParameter("@name", compressor.Name);
            var manufacturer = new SqlParameter("@Manufacturer", compressor.Manufacturer);
            var modelNumber = new SqlParameter("@ModelNumber", compressor.ModelNumber);
            var type = new SqlParameter("@Type", compressor.Type);
            var powerMeasurementIncludesHp =
                new SqlParameter("@PowerMeasurementIncludesHp", compressor.PowerMeasurementIncludesHp);
            var stages = new SqlParameter("@Stages", compressor.Stages);
            var controlType = new SqlParameter("@ControlType", compressor.ControlType);
            var coolingType = new SqlParameter("@CoolingType", compressor.CoolingType ?? string.Empty);
            var nominalHp = new SqlParameter("@NominalHp", compressor.NominalHp);
            var compressorSpecs = new SqlParameter("@CompressorSpecsId", compressor.CompressorSpecsId);
            var hasCagiCurve = new SqlParameter("@HasCagiCurve", compressor.HasCagiCurve);
            var hasCustomCurve = new SqlParameter("@HasCustomCurve", compressor.HasCustomCurve);
            var useCagiCurve = new SqlParameter("@UseCagiCurve", compressor.UseCagiCurve);
            var useGenericCurve = new SqlParameter("@UseGenericCurve", compressor.UseGenericCurve);
            var useCustomCurve = new SqlParameter("@UseCustomCurve", compressor.UseCustomCurve);
            var installationCost = new SqlParameter("@InstallationCost", compressor.InstallationCost);
            var equipmentCost = new SqlParameter("@EquipmentCost", compressor.EquipmentCost);
            var annualMaintenanceCost = new SqlParameter("@AnnualMaintenanceCost", compressor.AnnualMaintenanceCost);
            var otherAnnualCost = new SqlParameter("@OtherAnnualCost", compressor.OtherAnnualCost);
            var loadPressure = new SqlParameter("@LoadPressure", compressor.LoadPressure);
            var unloadPressure = new SqlParameter("@UnloadPressure", compressor.UnloadPressure);
            var isOn = new SqlParameter("@IsOn", compressor.IsOn);
            var isTrim = new SqlParameter("@IsTrim", compressor.IsTrim);

            return await Context.Database
                .SqlQuery<Guid>(
                    "exec dbo.[SaveSystemCompressor] @id, @SimulatorSystemId, @Index, @name, @Manufacturer, @ModelNumber, @type, @powerMeasurementIncludesHp, @stages,@controlType,@coolingType, @nominalHp, @compressorSpecsId, @hasCagiCurve, @hasCustomCurve, @useCagiCurve, @useGenericCurve, @useCustomCurve, @installationCost, @equipmentCost, @annualMaintenanceCost,@otherAnnualCost, @loadPressure, @unloadPressure, @isOn, @isTrim",
                    id, systemId, index, name, manufacturer, modelNumber, type,
                    powerMeasurementIncludesHp,
                    stages, controlType, coolingType, nominalHp, compressorSpecs, hasCagiCurve, hasCustomCurve,
                    useCagiCurve, useGenericCurve, useCustomCurve, installationCost, equipmentCost,
                    annualMaintenanceCost, otherAnnualCost, loadPressure, unloadPressure, isOn, isTrim)
                .FirstAsync();
        }

        /// <summary>
        /// Sync entry point: dispatches on SimulatorTypeId to the control (1), basic (2) or system
        /// (3) sync. Any other type id does nothing. Sync writes the caller's ids and dates as
        /// given and expects no Guids back.
        /// </summary>
        public override async Task SyncAsync(Core.SimulatorModels.Simulator simulator)
        {
            if (simulator.SimulatorTypeId == 1)
            {
                await SyncControlComparisonAsync(simulator);
            }
            else if (simulator.SimulatorTypeId == 2)
            {
                await SyncBasicComparisonAsync(simulator);
            }
            else if (simulator.SimulatorTypeId == 3)
            {
                await SyncSystemComparisonAsync(simulator);
            }
        }

        /// <summary>
        /// Writes rows so that each one's owning id has already been written: simulator, comparison
        /// and the system set first, then for each system its site, utility, shift set, shifts,
        /// compressors, specs and measurements.
        /// </summary>
        private async Task SyncSystemComparisonAsync(Core.SimulatorModels.Simulator simulator)
        {
            await SyncSimulatorAsync(simulator);
            
            await SyncSimulatorSystemComparisonAsync(simulator.SystemComparison);
            await SyncSimulatorSystemsAsync(simulator.Id, simulator.SystemComparison.Systems);
            foreach (var system in simulator.SystemComparison.Systems)
            {
                await SyncSystemSiteAsync(system.Site);
                await SyncSystemUtilityAsync(system.Utility);
                await SyncSystemShiftSetAsync(system.ShiftSet);
                await SyncSystemShiftsAsync(system.Id, system.ShiftSet.Shifts);
                await SyncSystemCompressorsAsync(system.Id, system.Compressors);
                await SyncCompressorSpecsAsync(system.Id, system.Compressors);
                await SyncSystemCompressorMeasurementsAsync(system.Id, system.Compressors);
            }
        }

        /// <summary>
        /// Sends the specs of all of a system's compressors as one table-valued parameter to
        /// SyncSystemCompressorSpecs, together with the system id.
        /// </summary>
        private async Task SyncCompressorSpecsAsync(Guid systemId,
            IList<SystemCompressor> compressors)
        {
            // Columns must match [dbo].[CompressorSpecsType] in name, order and type, and the
            // ordinals in the Set calls below index into this array. The five trailing owner
            // columns let one table type serve audit, basic, system and other compressors.
            var metaData = new List<SqlMetaData>(1)
            {
                new SqlMetaData("Id", System.Data.SqlDbType.UniqueIdentifier),
                new SqlMetaData("DateCreated", System.Data.SqlDbType.DateTime2),
                new SqlMetaData("RatedPackage", System.Data.SqlDbType.Decimal, 38, 18),
                new SqlMetaData("RatedFullLoadAirendPower", System.Data.SqlDbType.Decimal, 38, 18),
                new SqlMetaData("MainMotorEfficiency", System.Data.SqlDbType.Decimal, 38, 18),
                new SqlMetaData("AuxPower", System.Data.SqlDbType.Decimal, 38, 18),
                new SqlMetaData("FanMotorEfficiency", System.Data.SqlDbType.Decimal, 38, 18),
                new SqlMetaData("RatedUnloadPower", System.Data.SqlDbType.Decimal, 38, 18),
                new SqlMetaData("RatedUnloadPercent", System.Data.SqlDbType.Decimal, 38, 18),
                new SqlMetaData("RatedFullLoadPressure", System.Data.SqlDbType.Decimal, 38, 18),
                new SqlMetaData("RatedFullLoadCapacity", System.Data.SqlDbType.Decimal, 38, 18),
                new SqlMetaData("BlowDownTime", System.Data.SqlDbType.Decimal, 38, 18),
                new SqlMetaData("MechanicalDelay", System.Data.SqlDbType.Decimal, 38, 18),
                new SqlMetaData("StartsPerHour", System.Data.SqlDbType.Int),
                new SqlMetaData("CycleTimeRequired", System.Data.SqlDbType.Decimal, 38, 18),
                new SqlMetaData("PowerAt25Capacity", System.Data.SqlDbType.Decimal, 38, 18),
                new SqlMetaData("PowerAt50Capacity", System.Data.SqlDbType.Decimal, 38, 18),
                new SqlMetaData("PowerAt75Capacity", System.Data.SqlDbType.Decimal, 38, 18),
                new SqlMetaData("LoadedPercent", System.Data.SqlDbType.Decimal, 38, 18),
                new SqlMetaData("IsKnownRatedPackage", System.Data.SqlDbType.Bit),
                new SqlMetaData("AuditCompressor_Id", System.Data.SqlDbType.UniqueIdentifier),
                new SqlMetaData("AuditCompressor_AirAuditId", System.Data.SqlDbType.UniqueIdentifier),
                new SqlMetaData("SimulatorCagiCompressor_Id", System.Data.SqlDbType.UniqueIdentifier),
                new SqlMetaData("SystemCompressor_Id", System.Data.SqlDbType.UniqueIdentifier),
                new SqlMetaData("SystemCompressor_SimulatorSystemId", System.Data.SqlDbType.UniqueIdentifier),
                new SqlMetaData("Compressor_Id", System.Data.SqlDbType.UniqueIdentifier)
                
            }.ToArray();
            // The list is left null when no compressor has specs. SqlClient rejects an empty
            // SqlDataRecord sequence as a table-valued value and treats null as a table with no
            // rows.
            var items = compressors.Any(x => x.CompressorSpecs != null)
                ? new List<SqlDataRecord>()
                : null;

            foreach (var c in compressors)
            {
                // Compressors without specs add no row, which matches the null-list check above.
                if (c.CompressorSpecs == null)
                {
                    continue;
                }

                var record = new SqlDataRecord(metaData);
                record.SetGuid(0, c.CompressorSpecs.Id);
                record.SetDateTime(1, c.CompressorSpecs.DateCreated);
                record.SetDecimal(2, c.CompressorSpecs.RatedPackage);
                record.SetDecimal(3, c.CompressorSpecs.RatedFullLoadAirendPower);
                record.SetDecimal(4, c.CompressorSpecs.MainMotorEfficiency);
                record.SetDecimal(5, c.CompressorSpecs.AuxPower);
                record.SetDecimal(6, c.CompressorSpecs.FanMotorEfficiency);
                record.SetDecimal(7, c.CompressorSpecs.RatedUnloadPower);
                record.SetDecimal(8, c.CompressorSpecs.RatedUnloadPercent);
                record.SetDecimal(9, c.CompressorSpecs.RatedFullLoadPressure);
                record.SetDecimal(10, c.CompressorSpecs.RatedFullLoadCapacity);
                record.SetDecimal(11, c.CompressorSpecs.BlowDownTime);
                record.SetDecimal(12, c.CompressorSpecs.MechanicalDelay);
                record.SetInt32(13, c.CompressorSpecs.StartsPerHour);
                record.SetDecimal(14, c.CompressorSpecs.CycleTimeRequired);
                record.SetDecimal(15, c.CompressorSpecs.PowerAt25Capacity);
                record.SetDecimal(16, c.CompressorSpecs.PowerAt50Capacity);
                record.SetDecimal(17, c.CompressorSpecs.PowerAt75Capacity);
                record.SetDecimal(18, c.CompressorSpecs.LoadedPercent);
                record.SetBoolean(19, c.CompressorSpecs.IsKnownRatedPackage);
                // Only the system-compressor owner columns are filled: 23 with the compressor id
                // and 24 with the system id. The audit, basic and generic owner columns are sent
                // as NULL.
                record.SetDBNull(20);
                record.SetDBNull(21);
                record.SetDBNull(22);
                record.SetGuid(23, c.Id);
                record.SetGuid(24, systemId);
                record.SetDBNull(25);
                items.Add(record);
            }

            var compressorSpecs = new SqlParameter()
            {
                SqlDbType = System.Data.SqlDbType.Structured,
                Direction = System.Data.ParameterDirection.Input,
                ParameterName = "items",
                TypeName = "[dbo].[CompressorSpecsType]",
                Value = items
            };

            var systemIdParam = new SqlParameter("@SystemId", systemId);
            // DoNotEnsureTransaction stops Entity Framework from opening a transaction of its own
            // around this command, so it joins one only if the caller has already begun it.
            await Context.Database.ExecuteSqlCommandAsync(TransactionalBehavior.DoNotEnsureTransaction, "exec SyncSystemCompressorSpecs @SystemId, @items", systemIdParam, compressorSpecs);
        }

        /// <summary>
        /// Sends every measurement of every compressor in a system as one table-valued parameter to
        /// SyncSystemCompressorMeasurements.
        /// </summary>
        private async Task SyncSystemCompressorMeasurementsAsync(Guid systemId,
            IList<SystemCompressor> compressors)
        {
            var metaData = new List<SqlMetaData>(1)
            {
                new SqlMetaData("Id", System.Data.SqlDbType.UniqueIdentifier),
                new SqlMetaData("CompressorId", System.Data.SqlDbType.UniqueIdentifier),
                new SqlMetaData("Index", System.Data.SqlDbType.Int),
                new SqlMetaData("Name", System.Data.SqlDbType.NVarChar, 1000),
                new SqlMetaData("PowerMeasurement", System.Data.SqlDbType.Decimal, 38, 18),
                new SqlMetaData("FlowMeasurement", System.Data.SqlDbType.Decimal, 38, 18),
                new SqlMetaData("PressureMeasurement", System.Data.SqlDbType.Decimal, 38, 18),
                new SqlMetaData("IsDefaultMeasurement", System.Data.SqlDbType.Bit),
                new SqlMetaData("SimulatorCagiCompressor_Id", System.Data.SqlDbType.UniqueIdentifier),
                new SqlMetaData("SystemCompressor_Id", System.Data.SqlDbType.UniqueIdentifier),
                new SqlMetaData("SystemCompressor_SimulatorSystemId", System.Data.SqlDbType.UniqueIdentifier),
                
            }.ToArray();
            // The record list exists only if at least one compressor has a measurement. For
            // example, two compressors with 0 and 3 measurements give a three-row table, while
            // all-empty compressors send null.
            var items = compressors.SelectMany(x => x.SimulatorMeasurements)
                    .ToList()
                    .Any()
                ? new List<SqlDataRecord>()
                : null;

            foreach (var c in compressors)
            {
                foreach(var m in c.SimulatorMeasurements)
                {
                    var record = new SqlDataRecord(metaData);
                    record.SetGuid(0, m.Id);
                    record.SetGuid(1, m.CompressorId);
                    record.SetInt32(2, m.Index);
                    record.SetString(3, m.Name);
                    record.SetDecimal(4, m.PowerMeasurement);
                    record.SetDecimal(5, m.FlowMeasurement);
                    record.SetDecimal(6, m.PressureMeasurement);
                    record.SetBoolean(7, m.IsDefaultMeasurement);
                    // Column 8, the basic-compressor owner, is NULL, and 9 and 10 take the
                    // compressor and system ids. CompressorId comes from the measurement itself,
                    // not from the loop's compressor.
                    record.SetDBNull(8);
                    record.SetGuid(9, c.Id);
                    record.SetGuid(10, systemId);
                    items.Add(record);
                }
            }

            var measurements = new SqlParameter()
            {
                SqlDbType = System.Data.SqlDbType.Structured,
                Direction = System.Data.ParameterDirection.Input,
                ParameterName = "items",
                TypeName = "[dbo].[SimulatorCompressorMeasurementType]",
                Value = items
            };

            var systemIdParam = new SqlParameter("@systemId", systemId);
            await Context.Database.ExecuteSqlCommandAsync(TransactionalBehavior.DoNotEnsureTransaction, "exec SyncSystemCompressorMeasurements @systemId, @items", systemIdParam, measurements);
        }

        /// <summary>
        /// Sends a system's full compressor list as rows of [dbo].[SystemCompressorType]. A null or
        /// empty list sends null, which SqlClient passes as a table with no rows.
        /// </summary>
        private async Task SyncSystemCompressorsAsync(Guid systemId,
            IList<SystemCompressor> compressors)
        {
            var metaData = new List<SqlMetaData>(1)
            {
                new SqlMetaData("Id", System.Data.SqlDbType.UniqueIdentifier),
                new SqlMetaData("SimulatorSystemId", System.Data.SqlDbType.UniqueIdentifier),
                new SqlMetaData("Index", System.Data.SqlDbType.Int),
                new SqlMetaData("Name", System.Data.SqlDbType.NVarChar, 1000),
                new SqlMetaData("Manufacturer", System.Data.SqlDbType.NVarChar, 1000),
                new SqlMetaData("ModelNumber", System.Data.SqlDbType.NVarChar, 1000),
                new SqlMetaData("Type", System.Data.SqlDbType.NVarChar, 1000),
                new SqlMetaData("PowerMeasurementIncludesHp", System.Data.SqlDbType.Bit),
                new SqlMetaData("Stages", System.Data.SqlDbType.Int),
                new SqlMetaData("ControlType", System.Data.SqlDbType.NVarChar, 1000),
                new SqlMetaData("CoolingType", System.Data.SqlDbType.NVarChar, 1000),
                new SqlMetaData("NominalHp", System.Data.SqlDbType.Decimal, 38, 18),
                new SqlMetaData("CompressorSpecsId", System.Data.SqlDbType.UniqueIdentifier),
                new SqlMetaData("HasCagiCurve", System.Data.SqlDbType.Bit),
                new SqlMetaData("HasCustomCurve", System.Data.SqlDbType.Bit),
                new SqlMetaData("UseCagiCurve", System.Data.SqlDbType.Bit),
                new SqlMetaData("UseGenericCurve", System.Data.SqlDbType.Bit),
                new SqlMetaData("UseCustomCurve", System.Data.SqlDbType.Bit),
                new SqlMetaData("InstallationCost", System.Data.SqlDbType.Decimal, 38, 18),
                new SqlMetaData("EquipmentCost", System.Data.SqlDbType.Decimal, 38, 18),
                new SqlMetaData("AnnualMaintenanceCost", System.Data.SqlDbType.Decimal, 38, 18),
                new SqlMetaData("OtherAnnualCost", System.Data.SqlDbType.Decimal, 38, 18),
                new SqlMetaData("LoadPressure", System.Data.SqlDbType.Decimal, 38, 18),
                new SqlMetaData("UnloadPressure", System.Data.SqlDbType.Decimal, 38, 18),
                new SqlMetaData("IsOn", System.Data.SqlDbType.Bit),
                new SqlMetaData("IsTrim", System.Data.SqlDbType.Bit),
                new SqlMetaData("DateCreated", System.Data.SqlDbType.DateTime2)
            }.ToArray();
            // Only a non-empty list gets a record list, because SqlClient refuses an empty
            // sequence of SqlDataRecord.
            List<SqlDataRecord> items = null;

            if (compressors != null && compressors.Any())
            {
                items = new List<SqlDataRecord>();
                foreach (var c in compressors)
                {
                    var record = new SqlDataRecord(metaData);
                    record.SetGuid(0, c.Id);
                    // SimulatorSystemId comes from each compressor; the systemId argument goes
                    // only to the procedure's @systemId.
                    record.SetGuid(1, c.SimulatorSystemId);
                    record.SetInt32(2, c.Index);
                    record.SetString(3, c.Name);
                    record.SetString(4, c.Manufacturer);
                    record.SetString(5, c.ModelNumber);
                    record.SetString(6, c.Type);
                    record.SetBoolean(7, c.PowerMeasurementIncludesHp);
                    record.SetInt32(8, c.Stages);
                    record.SetString(9, c.ControlType);
                    // A null CoolingType is sent as an empty string, as in the save path.
                    record.SetString(10, c.CoolingType ?? string.Empty);
                    record.SetDecimal(11, c.NominalHp);
                    record.SetGuid(12, c.CompressorSpecsId);
                    record.SetBoolean(13, c.HasCagiCurve);
                    record.SetBoolean(14, c.HasCustomCurve);
                    record.SetBoolean(15, c.UseCagiCurve);
                    record.SetBoolean(16, c.UseGenericCurve);
                    record.SetBoolean(17, c.UseCustomCurve);
                    record.SetDecimal(18, c.InstallationCost);
                    record.SetDecimal(19, c.EquipmentCost);
                    record.SetDecimal(20, c.AnnualMaintenanceCost);
                    record.SetDecimal(21, c.OtherAnnualCost);
                    record.SetDecimal(22, c.LoadPressure);
                    record.SetDecimal(23, c.UnloadPressure);
                    record.SetBoolean(24, c.IsOn);
                    record.SetBoolean(25, c.IsTrim);
                    record.SetDateTime(26, c.DateCreated);
                    items.Add(record);
                }
            }

            var compressorSpecs = new SqlParameter()
            {
                SqlDbType = System.Data.SqlDbType.Structured,
                Direction = System.Data.ParameterDirection.Input,
                ParameterName = "items",
                TypeName = "[dbo].[SystemCompressorType]",
                Value = items
            };

            var systemIdParam = new SqlParameter("@systemId", systemId);
            await Context.Database.ExecuteSqlCommandAsync(TransactionalBehavior.DoNotEnsureTransaction, "exec SyncSystemCompressors @systemId, @items", systemIdParam, compressorSpecs);
        }

        /// <summary>
        /// Sends a system's shifts as rows of [dbo].[SystemShiftType], with null standing for no
        /// shifts.
        /// </summary>
        private async Task SyncSystemShiftsAsync(Guid systemId,
            IList<SystemShift> shifts)
        {
            var metaData = new List<SqlMetaData>(1)
            {
                new SqlMetaData("Id", System.Data.SqlDbType.UniqueIdentifier),
                new SqlMetaData("Index", System.Data.SqlDbType.Int),
                new SqlMetaData("ShiftName", System.Data.SqlDbType.NVarChar, 1000),
                new SqlMetaData("HoursPerShift", System.Data.SqlDbType.Decimal, 38, 18),
                new SqlMetaData("DaysPerWeek", System.Data.SqlDbType.Decimal, 38, 18),
                new SqlMetaData("WeeksPerYear", System.Data.SqlDbType.Decimal, 38, 18),
                new SqlMetaData("RequiredFlow", System.Data.SqlDbType.Decimal, 38, 18),
                new SqlMetaData("DateCreated", System.Data.SqlDbType.DateTime2),
                new SqlMetaData("SystemShiftSet_Id", System.Data.SqlDbType.UniqueIdentifier)
            }.ToArray();
            List<SqlDataRecord> items = null;

            if (shifts != null && shifts.Any())
            {
                items = new List<SqlDataRecord>();
                foreach (var c in shifts)
                {
                    var record = new SqlDataRecord(metaData);
                    record.SetGuid(0, c.Id);
                    record.SetInt32(1, c.Index);
                    record.SetString(2, c.ShiftName);
                    record.SetDecimal(3, c.HoursPerShift);
                    record.SetDecimal(4, c.DaysPerWeek);
                    record.SetDecimal(5, c.WeeksPerYear);
                    record.SetDecimal(6, c.RequiredFlow);
                    record.SetDateTime(7, c.DateCreated);
                    // Column 8, SystemShiftSet_Id, receives the system id, the key the save path
                    // also gives a shift set before its own procedure returns one.
                    record.SetGuid(8, systemId);
                    items.Add(record);
                }
            }

            var compressorSpecs = new SqlParameter()
            {
                SqlDbType = System.Data.SqlDbType.Structured,
                Direction = System.Data.ParameterDirection.Input,
                ParameterName = "items",
                TypeName = "[dbo].[SystemShiftType]",
                Value = items
            };

            var systemIdParam = new SqlParameter("@systemId", systemId);
            await Context.Database.ExecuteSqlCommandAsync(TransactionalBehavior.DoNotEnsureTransaction, "exec SyncSystemShifts @systemId, @items", systemIdParam, compressorSpecs);
        }

        /// <summary>
        /// Writes the shift set row with its DateCreated. Like the other single-row syncs it uses
        /// the default transactional behaviour instead of DoNotEnsureTransaction.
        /// </summary>
        private async Task SyncSystemShiftSetAsync(SystemShiftSet systemShiftSet)
        {
            var id = new SqlParameter("@id", systemShiftSet.Id);
            var usingAudit = new SqlParameter("@IsUsingAuditData", systemShiftSet.IsUsingAuditData);
            var flowTypeId = new SqlParameter("@FlowUnitTypeId", systemShiftSet.FlowUnitTypeId);
            var dateCreated = new SqlParameter("@dateCreated", systemShiftSet.DateCreated);

            await Context.Database.ExecuteSqlCommandAsync("exec dbo.[SyncSystemShiftSet] @id, @IsUsingAuditData, @FlowUnitTypeId, @dateCreated", id, usingAudit, flowTypeId, dateCreated);
        }

        /// <summary>
        /// Writes the utility row with its DateCreated, keyed by the utility's Id.
        /// </summary>
        private async Task SyncSystemUtilityAsync(SystemUtility utility)
        {
            var id = new SqlParameter("@id", utility.Id);
            var name = new SqlParameter("@Name", utility.Name);
            var baseRate = new SqlParameter("@BaseRate", utility.BaseRate);
            var demandRate = new SqlParameter("@DemandRate", utility.DemandRate);
            var dateCreated = new SqlParameter("@dateCreated", utility.DateCreated);

            await Context.Database.ExecuteSqlCommandAsync("exec dbo.[SyncSystemUtility] @id, @name, @baseRate, @demandRate, @dateCreated", id, name, baseRate, demandRate, dateCreated);
        }

        /// <summary>
        /// Writes the site row with its DateCreated, keyed by the site's Id.
        /// </summary>
        private async Task SyncSystemSiteAsync(SystemSite site)
        {
            var id = new SqlParameter("@id", site.Id);
            var city = new SqlParameter("@City", site.City);
            var elevation = new SqlParameter("@Elevation", site.Elevation);
            var averageTemp = new SqlParameter("@AverageTemperature", site.AverageTemperature);
            var averageHumidity = new SqlParameter("@AverageHumidity", site.AverageHumidity);
            var dateCreated = new SqlParameter("@dateCreated", site.DateCreated);

            await Context.Database.ExecuteSqlCommandAsync("exec dbo.[SyncSystemSite] @id, @city, @elevation, @averageTemperature, @averageHumidity, @dateCreated", id, city, elevation, averageTemp, averageHumidity, dateCreated);
        }

        /// <summary>
        /// Sends the comparison's systems as rows of [dbo].[SimulatorSystemType]. A null or empty
        /// collection sends null, which SqlClient passes as a table with no rows.
        /// </summary>
        private async Task SyncSimulatorSystemsAsync(Guid simulatorId,
            ICollection<SimulatorSystem> systems)
        {
            var metaData = new List<SqlMetaData>(1)
            {
                new SqlMetaData("Id", System.Data.SqlDbType.UniqueIdentifier),
                new SqlMetaData("Index", System.Data.SqlDbType.Int),
                new SqlMetaData("Name", System.Data.SqlDbType.NVarChar, 1000),
                new SqlMetaData("Description", System.Data.SqlDbType.NVarChar, 1000),
                new SqlMetaData("SystemVolume", System.Data.SqlDbType.Decimal, 38, 18),
                new SqlMetaData("SequencingMode", System.Data.SqlDbType.NVarChar, 1000),
                new SqlMetaData("Color", System.Data.SqlDbType.NVarChar, 1000),
                new SqlMetaData("IsBaseSystem", System.Data.SqlDbType.Bit),
                new SqlMetaData("IsOn", System.Data.SqlDbType.Bit),
                new SqlMetaData("IsLockedAuditSystem", System.Data.SqlDbType.Bit),
                new SqlMetaData("ShiftSetId", System.Data.SqlDbType.UniqueIdentifier),
                new SqlMetaData("DateCreated", System.Data.SqlDbType.DateTime2),
                new SqlMetaData("SimulatorSystemComparison_Id", System.Data.SqlDbType.UniqueIdentifier)
            }.ToArray();
            List<SqlDataRecord> items = null;

            if (systems != null && systems.Any())
            {
                items = new List<SqlDataRecord>();
                foreach (var c in systems)
                {
                    var record = new SqlDataRecord(metaData);
                    record.SetGuid(0, c.Id);
                    record.SetInt32(1, c.Index);
                    record.SetString(2, c.Name);
                    record.SetString(3, c.Description);
                    record.SetDecimal(4, c.SystemVolume);
                    record.SetString(5, c.SequencingMode);
                    record.SetString(6, c.Color);
                    record.SetBoolean(7, c.IsBaseSystem);
                    record.SetBoolean(8, c.IsOn);
                    record.SetBoolean(9, c.IsLockedAuditSystem);
                    // A null ShiftSetId is written as Guid.Empty, as in SaveSimulatorSystemAsync.
                    record.SetGuid(10, c.ShiftSetId ?? Guid.Empty);
                    record.SetDateTime(11, c.DateCreated);
                    // SimulatorSystemComparison_Id takes the simulator id, the key the save path
                    // also gives the system comparison.
                    record.SetGuid(12, simulatorId);
                    items.Add(record);
                }
            }

            var compressorSpecs = new SqlParameter()
            {
                SqlDbType = System.Data.SqlDbType.Structured,
                Direction = System.Data.ParameterDirection.Input,
                ParameterName = "items",
                TypeName = "[dbo].[SimulatorSystemType]",
                Value = items
            };

            var simulatorIdParam = new SqlParameter("@simulatorId", simulatorId);

            await Context.Database.ExecuteSqlCommandAsync(TransactionalBehavior.DoNotEnsureTransaction, "exec SyncSimulatorSystems @simulatorId, @items", simulatorIdParam, compressorSpecs);

        }

        /// <summary>
        /// Writes the simulator row with both DateCreated and DateModified. Every sync path runs
        /// this first, before its comparison and children.
        /// </summary>
        private async Task SyncSimulatorAsync(Core.SimulatorModels.Simulator simulator)
        {
            var id = new SqlParameter("@id", simulator.Id);
            var projectId = new SqlParameter("@projectId", simulator.ProjectId);
            var simulatorTypeId = new SqlParameter("@simulatorTypeId", simulator.SimulatorTypeId);
            var name = new SqlParameter("@name", simulator.Name);
            var dateCreated = new SqlParameter("@dateCreated", simulator.DateCreated);
            var dateModified = new SqlParameter("@dateModified", simulator.DateModified);

            await Context.Database.ExecuteSqlCommandAsync("exec dbo.[SyncSimulator] @id, @projectId, @simulatorTypeId, @name, @dateCreated, @dateModified",
                                id, projectId, simulatorTypeId, name, dateCreated, dateModified);

        }

        /// <summary>
        /// Writes the system comparison with its DateCreated. The Guid it returns is read, but
        /// SyncSystemComparisonAsync discards it.
        /// </summary>
        private async Task<Guid> SyncSimulatorSystemComparisonAsync(SimulatorSystemComparison systemComparison)
        {
            var id = new SqlParameter("@id", systemComparison.Id);
            var lifeCycleYears = new SqlParameter("@lifeCycleYears", systemComparison.LifeCycleYears);
            var dateCreated = new SqlParameter("@dateCreated", systemComparison.DateCreated);

            return await Context.Database.SqlQuery<Guid>("exec dbo.[SyncSimulatorSystemComparison] @id, @lifeCycleYears, @dateCreated", id, lifeCycleYears, dateCreated)
                                    .FirstAsync();
            
        }

        /// <summary>
        /// Syncs the simulator row, then the comparison, then its controls under the comparison's
        /// own Id.
        /// </summary>
        private async Task SyncControlComparisonAsync(Core.SimulatorModels.Simulator simulator)
        {
            await SyncSimulatorAsync(simulator);
            await SyncSimulatorControlsComparisonAsync(simulator.ControlComparison);
            await SyncSimulatorControlsComparisonControlsAsync(simulator.ControlComparison.Id,
                simulator.ControlComparison.Controls);
        }

        /// <summary>
        /// Writes the control comparison's settings row along with its DateCreated.
        /// </summary>
        private async Task SyncSimulatorControlsComparisonAsync(SimulatorControlComparison controlComparison)
        {
            var id = new SqlParameter("@Id", controlComparison.Id);
            var nominalHp = new SqlParameter("@NominalHp", controlComparison.NominalHp);
            var ratedFlow = new SqlParameter("@RatedFlow", controlComparison.RatedFlow);
            var ratedPressure = new SqlParameter("@RatedPressure", controlComparison.RatedPressure);
            var loadPressure = new SqlParameter("@LoadPressure", controlComparison.LoadPressure);
            var unloadPressure = new SqlParameter("@UnloadPressure", controlComparison.UnloadPressure);
            var dateCreated = new SqlParameter("@DateCreated", controlComparison.DateCreated);

            await Context.Database.ExecuteSqlCommandAsync("exec dbo.[SyncSimulatorControlComparison] @Id, @NominalHp, @RatedFlow, @RatedPressure, @LoadPressure, @UnloadPressure, @DateCreated",
                                id, nominalHp, ratedFlow, ratedPressure, loadPressure, unloadPressure, dateCreated);
        }

        /// <summary>
        /// Sends all controls of a comparison as rows of [dbo].[SimulatorControlType]. This call
        /// uses the default transactional behaviour.
        /// </summary>
        private async Task SyncSimulatorControlsComparisonControlsAsync(Guid controlComparisonId,
            ICollection<SimulatorControl> controls)
        {
            var metaData = new List<SqlMetaData>(1)
            {
                new SqlMetaData("Id", System.Data.SqlDbType.UniqueIdentifier),
                new SqlMetaData("ControlIndex", System.Data.SqlDbType.Int),
                new SqlMetaData("SimulatorControlComparisonId", System.Data.SqlDbType.UniqueIdentifier),
                new SqlMetaData("CompressorId", System.Data.SqlDbType.UniqueIdentifier),
                new SqlMetaData("Color", System.Data.SqlDbType.NVarChar, 1000),
                new SqlMetaData("ColorIndex", System.Data.SqlDbType.Int),
                new SqlMetaData("LineWidth", System.Data.SqlDbType.Int),
                new SqlMetaData("Model", System.Data.SqlDbType.NVarChar, 1000),
                new SqlMetaData("ControlType", System.Data.SqlDbType.NVarChar, 1000),
                new SqlMetaData("CompressorType", System.Data.SqlDbType.NVarChar, 1000),
                new SqlMetaData("UnloadPowerPercent", System.Data.SqlDbType.Decimal, 38, 18),
                new SqlMetaData("BlowDownCycleTime", System.Data.SqlDbType.Decimal, 38, 18),
                new SqlMetaData("SystemVolume", System.Data.SqlDbType.Decimal, 38, 18),
                new SqlMetaData("DateCreated", System.Data.SqlDbType.DateTime2)
            }.ToArray();
            List<SqlDataRecord> items = null;
            if (controls != null && controls.Any())
            {
                items = new List<SqlDataRecord>();
                foreach (var c in controls)
                {
                    var record = new SqlDataRecord(metaData);
                    record.SetGuid(0, c.Id);
                    record.SetInt32(1, c.ControlIndex);
                    // SimulatorControlComparisonId is read from each control, not from the
                    // controlComparisonId argument.
                    record.SetGuid(2, c.SimulatorControlComparisonId);
                    record.SetGuid(3, c.CompressorId ?? Guid.Empty);
                    // Null strings are sent as empty strings, and a null CompressorId as
                    // Guid.Empty, so every column gets a value.
                    record.SetString(4, c.Color ?? string.Empty);
                    record.SetInt32(5, c.ColorIndex);
                    record.SetInt32(6, c.LineWidth);
                    record.SetString(7, c.Model ?? string.Empty);
                    record.SetString(8, c.ControlType ?? string.Empty);
                    record.SetString(9, c.CompressorType ?? string.Empty);
                    record.SetDecimal(10, c.UnloadPowerPercent);
                    record.SetDecimal(11, c.BlowDownCycleTime);
                    record.SetDecimal(12, c.SystemVolume);
                    record.SetDateTime(13, c.DateCreated);
                    items.Add(record);
                }
            }

            var compressorSpecs = new SqlParameter
            {
                SqlDbType = System.Data.SqlDbType.Structured,
                Direction = System.Data.ParameterDirection.Input,
                ParameterName = "items",
                TypeName = "[dbo].[SimulatorControlType]",
                Value = items
            };

            var comparisonIdParam = new SqlParameter("@controlComparisonId", controlComparisonId);

            await Context.Database.ExecuteSqlCommandAsync("exec SyncSimulatorControls @controlComparisonId, @items", comparisonIdParam, compressorSpecs);
        }

        /// <summary>
        /// Syncs the simulator, then the basic comparison, then its compressors. Specs and
        /// measurements follow, since their rows carry the compressor ids just written.
        /// </summary>
        private async Task SyncBasicComparisonAsync(Core.SimulatorModels.Simulator simulator)
        {
            await SyncSimulatorAsync(simulator);
            await SyncSimulatorBasicComparisonAsync(simulator.BasicComparison);
            await SyncSimulatorCagiCompressorsAsync(simulator.BasicComparison.Id, simulator.BasicComparison.Compressors);
            await SyncBasicComparisonCompressorSpecsAsync(simulator.BasicComparison.Id,
                simulator.BasicComparison.Compressors);
            await SyncBasicComparisonCompressorMeasurementsAsync(simulator.BasicComparison.Id,
                simulator.BasicComparison.Compressors);
        }

        /// <summary>
        /// Sends every measurement of the comparison's compressors as one table of the same
        /// measurement type the system path uses, differing only in which owner columns are filled.
        /// </summary>
        private async Task SyncBasicComparisonCompressorMeasurementsAsync(Guid basicComparisonId,
            ICollection<SimulatorCagiCompressor> compressors)
        {
            var metaData = new List<SqlMetaData>(1)
            {
                new SqlMetaData("Id", System.Data.SqlDbType.UniqueIdentifier),
                new SqlMetaData("CompressorId", System.Data.SqlDbType.UniqueIdentifier),
                new SqlMetaData("Index", System.Data.SqlDbType.Int),
                new SqlMetaData("Name", System.Data.SqlDbType.NVarChar, 1000),
                new SqlMetaData("PowerMeasurement", System.Data.SqlDbType.Decimal, 38, 18),
                new SqlMetaData("FlowMeasurement", System.Data.SqlDbType.Decimal, 38, 18),
                new SqlMetaData("PressureMeasurement", System.Data.SqlDbType.Decimal, 38, 18),
                new SqlMetaData("IsDefaultMeasurement", System.Data.SqlDbType.Bit),
                new SqlMetaData("SimulatorCagiCompressor_Id", System.Data.SqlDbType.UniqueIdentifier),
                new SqlMetaData("SystemCompressor_Id", System.Data.SqlDbType.UniqueIdentifier),
                new SqlMetaData("SystemCompressor_SimulatorSystemId", System.Data.SqlDbType.UniqueIdentifier)
            }.ToArray();
            var items = compressors.SelectMany(x => x.SimulatorMeasurements)
                    .ToList()
                    .Any()
                ? new List<SqlDataRecord>()
                : null;

            foreach (var c in compressors)
            {
                foreach (var m in c.SimulatorMeasurements)
                {
                    var record = new SqlDataRecord(metaData);
                    record.SetGuid(0, m.Id);
                    record.SetGuid(1, m.CompressorId);
                    record.SetInt32(2, m.Index);
                    record.SetString(3, m.Name);
                    record.SetDecimal(4, m.PowerMeasurement);
                    record.SetDecimal(5, m.FlowMeasurement);
                    record.SetDecimal(6, m.PressureMeasurement);
                    record.SetBoolean(7, m.IsDefaultMeasurement);
                    // Column 8 takes the basic compressor id, and the two system-owner columns are
                    // sent as NULL.
                    record.SetGuid(8, c.Id);
                    record.SetDBNull(9);
                    record.SetDBNull(10);
                    items.Add(record);
                }
            }

            var measurements = new SqlParameter
            {
                SqlDbType = System.Data.SqlDbType.Structured,
                Direction = System.Data.ParameterDirection.Input,
                ParameterName = "items",
                TypeName = "[dbo].[SimulatorCompressorMeasurementType]",
                Value = items
            };

            var basicComparisonIdParam = new SqlParameter("@basicComparisonId", basicComparisonId);
            await Context.Database.ExecuteSqlCommandAsync("exec SyncBasicComparisonCompressorMeasurements @basicComparisonId, @items", basicComparisonIdParam, measurements);
        }

        /// <summary>
        /// Fills the same [dbo].[CompressorSpecsType] table as the system specs sync; compressors
        /// without specs add no row, and the table is null when none have any.
        /// </summary>
        private async Task SyncBasicComparisonCompressorSpecsAsync(Guid basicComparisonId,
            ICollection<SimulatorCagiCompressor> compressors)
        {
            var metaData = new List<SqlMetaData>(1)
            {
                new SqlMetaData("Id", System.Data.SqlDbType.UniqueIdentifier),
                new SqlMetaData("DateCreated", System.Data.SqlDbType.DateTime2),
                new SqlMetaData("RatedPackage", System.Data.SqlDbType.Decimal, 38, 18),
                new SqlMetaData("RatedFullLoadAirendPower", System.Data.SqlDbType.Decimal, 38, 18),
                new SqlMetaData("MainMotorEfficiency", System.Data.SqlDbType.Decimal, 38, 18),
                new SqlMetaData("AuxPower", System.Data.SqlDbType.Decimal, 38, 18),
                new SqlMetaData("FanMotorEfficiency", System.Data.SqlDbType.Decimal, 38, 18),
                new SqlMetaData("RatedUnloadPower", System.Data.SqlDbType.Decimal, 38, 18),
                new SqlMetaData("RatedUnloadPercent", System.Data.SqlDbType.Decimal, 38, 18),
                new SqlMetaData("RatedFullLoadPressure", System.Data.SqlDbType.Decimal, 38, 18),
                new SqlMetaData("RatedFullLoadCapacity", System.Data.SqlDbType.Decimal, 38, 18),
                new SqlMetaData("BlowDownTime", System.Data.SqlDbType.Decimal, 38, 18),
                new SqlMetaData("MechanicalDelay", System.Data.SqlDbType.Decimal, 38, 18),
                new SqlMetaData("StartsPerHour", System.Data.SqlDbType.Int),
                new SqlMetaData("CycleTimeRequired", System.Data.SqlDbType.Decimal, 38, 18),
                new SqlMetaData("PowerAt25Capacity", System.Data.SqlDbType.Decimal, 38, 18),
                new SqlMetaData("PowerAt50Capacity", System.Data.SqlDbType.Decimal, 38, 18),
                new SqlMetaData("PowerAt75Capacity", System.Data.SqlDbType.Decimal, 38, 18),
                new SqlMetaData("LoadedPercent", System.Data.SqlDbType.Decimal, 38, 18),
                new SqlMetaData("IsKnownRatedPackage", System.Data.SqlDbType.Bit),
                new SqlMetaData("AuditCompressor_Id", System.Data.SqlDbType.UniqueIdentifier),
                new SqlMetaData("AuditCompressor_AirAuditId", System.Data.SqlDbType.UniqueIdentifier),
                new SqlMetaData("SimulatorCagiCompressor_Id", System.Data.SqlDbType.UniqueIdentifier),
                new SqlMetaData("SystemCompressor_Id", System.Data.SqlDbType.UniqueIdentifier),
                new SqlMetaData("SystemCompressor_SimulatorSystemId", System.Data.SqlDbType.UniqueIdentifier),
                new SqlMetaData("Compressor_Id", System.Data.SqlDbType.UniqueIdentifier),

            }.ToArray();
            var items = compressors.Any(x => x.CompressorSpecs != null)
                ? new List<SqlDataRecord>()
                : null;

            foreach (var c in compressors)
            {
                if (c.CompressorSpecs == null)
                {
                    continue;
                }

                var record = new SqlDataRecord(metaData);
                record.SetGuid(0, c.CompressorSpecs.Id);
                record.SetDateTime(1, c.CompressorSpecs.DateCreated);
                record.SetDecimal(2, c.CompressorSpecs.RatedPackage);
                record.SetDecimal(3, c.CompressorSpecs.RatedFullLoadAirendPower);
                record.SetDecimal(4, c.CompressorSpecs.MainMotorEfficiency);
                record.SetDecimal(5, c.CompressorSpecs.AuxPower);
                record.SetDecimal(6, c.CompressorSpecs.FanMotorEfficiency);
                record.SetDecimal(7, c.CompressorSpecs.RatedUnloadPower);
                record.SetDecimal(8, c.CompressorSpecs.RatedUnloadPercent);
                record.SetDecimal(9, c.CompressorSpecs.RatedFullLoadPressure);
                record.SetDecimal(10, c.CompressorSpecs.RatedFullLoadCapacity);
                record.SetDecimal(11, c.CompressorSpecs.BlowDownTime);
                record.SetDecimal(12, c.CompressorSpecs.MechanicalDelay);
                record.SetInt32(13, c.CompressorSpecs.StartsPerHour);
                record.SetDecimal(14, c.CompressorSpecs.CycleTimeRequired);
                record.SetDecimal(15, c.CompressorSpecs.PowerAt25Capacity);
                record.SetDecimal(16, c.CompressorSpecs.PowerAt50Capacity);
                record.SetDecimal(17, c.CompressorSpecs.PowerAt75Capacity);
                record.SetDecimal(18, c.CompressorSpecs.LoadedPercent);
                record.SetBoolean(19, c.CompressorSpecs.IsKnownRatedPackage);
                // Only SimulatorCagiCompressor_Id, column 22, is filled with the compressor id.
                // The audit, system and generic owner columns are NULL.
                record.SetDBNull(20);
                record.SetDBNull(21);
                record.SetGuid(22, c.Id);
                record.SetDBNull(23);
                record.SetDBNull(24);
                record.SetDBNull(25);
                items.Add(record);
            }

            var compressorSpecs = new SqlParameter
            {
                SqlDbType = System.Data.SqlDbType.Structured,
                Direction = System.Data.ParameterDirection.Input,
                ParameterName = "items",
                TypeName = "[dbo].[CompressorSpecsType]",
                Value = items
            };

            var basicComparisonIdParam = new SqlParameter("@basicComparisonId", basicComparisonId);
            await Context.Database.ExecuteSqlCommandAsync("exec SyncBasicComparisonCompressorSpecs @basicComparisonId, @items", basicComparisonIdParam, compressorSpecs);
        }

        /// <summary>
        /// Sends the comparison's compressors as rows of [dbo].[SimulatorCagiCompressorType]. Null
        /// or empty input sends null, which SqlClient passes as a table with no rows.
        /// </summary>
        private async Task SyncSimulatorCagiCompressorsAsync(Guid basicComparisonId,
            ICollection<SimulatorCagiCompressor> compressors)
        {
            var metaData = new List<SqlMetaData>(1)
            {
                new SqlMetaData("Id", System.Data.SqlDbType.UniqueIdentifier),
                new SqlMetaData("SimulatorBasicComparisonId", System.Data.SqlDbType.UniqueIdentifier),
                new SqlMetaData("OriginalLibraryCompressorId", System.Data.SqlDbType.UniqueIdentifier),
                new SqlMetaData("CompressorIndex", System.Data.SqlDbType.Int),
                new SqlMetaData("Name", System.Data.SqlDbType.NVarChar, 1000),
                new SqlMetaData("Manufacturer", System.Data.SqlDbType.NVarChar, 1000),
                new SqlMetaData("ModelNumber", System.Data.SqlDbType.NVarChar, 1000),
                new SqlMetaData("Type", System.Data.SqlDbType.NVarChar, 1000),
                new SqlMetaData("CoolingType", System.Data.SqlDbType.NVarChar, 1000),
                new SqlMetaData("Stages", System.Data.SqlDbType.Int),
                new SqlMetaData("IsSimulated", System.Data.SqlDbType.Bit),
                new SqlMetaData("Color", System.Data.SqlDbType.NVarChar, 1000),
                new SqlMetaData("LineWidth", System.Data.SqlDbType.Int),
                new SqlMetaData("LoadPressure", System.Data.SqlDbType.Decimal, 38, 18),
                new SqlMetaData("UnloadPressure", System.Data.SqlDbType.Decimal, 38, 18),
                new SqlMetaData("IsOn", System.Data.SqlDbType.Bit),
                new SqlMetaData("ControlType", System.Data.SqlDbType.NVarChar, 1000),
                new SqlMetaData("NominalHp", System.Data.SqlDbType.Decimal, 38, 18),
                new SqlMetaData("HasCagiDataSheet", System.Data.SqlDbType.Bit),
                new SqlMetaData("PowerMeasurementIncludesHp", System.Data.SqlDbType.Bit),
                new SqlMetaData("InstallationCost", System.Data.SqlDbType.Decimal, 38, 18),
                new SqlMetaData("AnnualMaintenanceCost", System.Data.SqlDbType.Decimal, 38, 18),
                new SqlMetaData("OtherAnnualCost", System.Data.SqlDbType.Decimal, 38, 18),
                new SqlMetaData("ColorOrderIndex", System.Data.SqlDbType.Int),
                new SqlMetaData("HasCagiCurve", System.Data.SqlDbType.Bit),
                new SqlMetaData("HasCustomCurve", System.Data.SqlDbType.Bit),
                new SqlMetaData("UseCagiCurve", System.Data.SqlDbType.Bit),
                new SqlMetaData("UseGenericCurve", System.Data.SqlDbType.Bit),
                new SqlMetaData("UseCustomCurve", System.Data.SqlDbType.Bit),
                new SqlMetaData("DateCreated", System.Data.SqlDbType.DateTime2),
                new SqlMetaData("Index", System.Data.SqlDbType.Int)
            }.ToArray();
            List<SqlDataRecord> items = null;

            if (compressors != null && compressors.Any())
            {
                items = new List<SqlDataRecord>();
                foreach (var c in compressors)
                {
                    var record = new SqlDataRecord(metaData);
                    record.SetGuid(0, c.Id);
                    record.SetGuid(1, c.SimulatorBasicComparisonId);
                    // The row carries OriginalLibraryCompressorId, ColorOrderIndex and Index in
                    // addition to CompressorIndex. Set ordinals 0 to 30 must stay aligned with the
                    // 31 metadata columns.
                    record.SetGuid(2, c.OriginalLibraryCompressorId);
                    record.SetInt32(3, c.CompressorIndex);
                    record.SetString(4, c.Name);
                    record.SetString(5, c.Manufacturer);
                    record.SetString(6, c.ModelNumber);
                    record.SetString(7, c.Type);
                    record.SetString(8, c.CoolingType ?? string.Empty);
                    record.SetInt32(9, c.Stages);
                    record.SetBoolean(10, c.IsSimulated);
                    record.SetString(11, c.Color);
                    record.SetInt32(12, c.LineWidth);
                    record.SetDecimal(13, c.LoadPressure);
                    record.SetDecimal(14, c.UnloadPressure);
                    record.SetBoolean(15, c.IsOn);
                    record.SetString(16, c.ControlType);
                    record.SetDecimal(17, c.NominalHp);
                    record.SetBoolean(18, c.HasCagiDataSheet);
                    record.SetBoolean(19, c.PowerMeasurementIncludesHp);
                    record.SetDecimal(20, c.InstallationCost);
                    record.SetDecimal(21, c.AnnualMaintenanceCost);
                    record.SetDecimal(22, c.OtherAnnualCost);
                    record.SetInt32(23, c.ColorOrderIndex);
                    record.SetBoolean(24, c.HasCagiCurve);
                    record.SetBoolean(25, c.HasCustomCurve);
                    record.SetBoolean(26, c.UseCagiCurve);
                    record.SetBoolean(27, c.UseGenericCurve);
                    record.SetBoolean(28, c.UseCustomCurve);
                    record.SetDateTime(29, c.DateCreated);
                    record.SetInt32(30, c.Index);
                    items.Add(record);
                }
            }

            var compressorSpecs = new SqlParameter
            {
                SqlDbType = System.Data.SqlDbType.Structured,
                Direction = System.Data.ParameterDirection.Input,
                ParameterName = "items",
                TypeName = "[dbo].[SimulatorCagiCompressorType]",
                Value = items
            };

            var basicComparisonIdParam = new SqlParameter("@basicComparisonId", basicComparisonId);

            await Context.Database.ExecuteSqlCommandAsync("exec SyncSimulatorCagiCompressors @basicComparisonId, @items", basicComparisonIdParam, compressorSpecs);
        }

        /// <summary>
        /// Writes the basic comparison's settings row, including DateCreated, keyed by its Id.
        /// </summary>
        private async Task SyncSimulatorBasicComparisonAsync(SimulatorBasicComparison basicComparison)
        {
            var id = new SqlParameter("@Id", basicComparison.Id);
            var systemVolume = new SqlParameter("@SystemVolume", basicComparison.SystemVolume);
            var loadPressure = new SqlParameter("@LoadPressure", basicComparison.LoadPressure);
            var unloadPressure = new SqlParameter("@UnloadPressure", basicComparison.UnloadPressure);
            var averageFlow = new SqlParameter("@AverageFlow", basicComparison.AverageFlow);
            var includeAnnualCost = new SqlParameter("@IncludeAnnualCost", basicComparison.IncludeAnnualCost);
            var powerCost = new SqlParameter("@PowerCost", basicComparison.PowerCost);
            var annualOperatingHours = new SqlParameter("@AnnualOperatingHours", basicComparison.AnnualOperatingHours);
            var dateCreated = new SqlParameter("@DateCreated", basicComparison.DateCreated);

            await Context.Database.ExecuteSqlCommandAsync("exec dbo.[SyncSimulatorBasicComparison] @Id, @SystemVolume, @LoadPressure, @UnloadPressure, @AverageFlow, @IncludeAnnualCost, @PowerCost, @AnnualOperatingHours, @DateCreated",
                                    id, systemVolume, loadPressure, unloadPressure,
                                    averageFlow, includeAnnualCost, powerCost, annualOperatingHours, dateCreated);
        }
    }
}
