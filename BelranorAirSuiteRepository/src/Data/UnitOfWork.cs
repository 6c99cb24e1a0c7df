/*
 * Groups every repository over a single BelranorDataContext, so their tracked changes share one
 * change tracker, one save and one transaction. The constructor builds all repositories at once,
 * and ProjectRepository also receives the audit and simulator repositories. Complete saves pending
 * tracked changes and Reset discards them. BeginTransaction followed by CommitTransaction wraps
 * work in a database transaction. Raw SQL commands run by the repositories execute at once and are
 * not undone by Reset.
 */
using System;
using System.Data.Entity;
using System.Threading.Tasks;
using Belranor.AirSuite.Repository.AuditRepositories;
using Belranor.AirSuite.Repository.AuthRepositories;
using Belranor.AirSuite.Repository.Interfaces;
using Belranor.AirSuite.Repository.LibraryRepositories;
using Belranor.AirSuite.Repository.LookupRepositories;
using Belranor.AirSuite.Repository.Projects;
using Belranor.AirSuite.Repository.ReportingRepositories;
using Belranor.AirSuite.Repository.SettingsRepositories;
using Belranor.AirSuite.Repository.SimulatorRepositories;
using Belranor.AirSuite.Repository.Sync;

namespace Belranor.AirSuite.Repository.Data
{
    public class UnitOfWork : IUnitOfWork
    {
        private readonly BelranorDataContext _context;
        /// <summary>
        /// Set by BeginTransaction and read only by CommitTransaction; it stays null until
        /// BeginTransaction runs.
        /// </summary>
        private DbContextTransaction _transaction;

        public UnitOfWork(BelranorDataContext context)
        {
            _context = context;

            // Every repository receives the same context instance. An entity loaded through one
            // repository is therefore the same tracked object in the others, and Complete saves
            // them all together.
            AirAudits = new AirAuditRepository(_context);
            AuditOutputCompressorSummaries = new AuditOutputCompressorSummaryRepository(_context);
            AuditOutputSystemSummaries = new AuditOutputSystemSummaryRepository(_context);
            AuditSystemShifts = new AuditSystemShiftRepository(_context);
            Calculators = new CalculatorRepository(_context);
            Simulators = new SimulatorRepository(_context);
            Compressors = new CompressorRepository(_context);
            Customers = new CustomerRepository(_context);
            CompressorTypes = new CompressorTypeRepository(context);
            CompressorControlTypes = new ControlTypeRepository(context);
            HistogramBars = new HistogramBarRepository(context);
            Locations = new LocationRepository(_context);
            LookupElevationPressures = new LookupElevationPressureRepository(_context);
            LookupVaporPressures = new LookupVaporPressureRepository(_context);
            Manufacturers = new ManufacturerRepository(context);
            // Created after AirAudits and Simulators because it takes those instances as
            // arguments; placed above them, it would receive nulls.
            this.Projects = new ProjectRepository(_context, AirAudits, Simulators);
            ProjectUserStatuses = new ProjectUserStatusRepository(_context);
            Regions = new RegionRepository(_context);
            Reports = new ReportRepository(_context);
            SharedProjectMappings = new SharedProjectMappingRepository(_context);
            Sites = new SiteRepository(_context);
            Units = new UnitRepository(_context);
            UserActivities = new UserActivityRepository(_context);
            UserEntitySyncStates = new UserEntitySyncStateRepository(_context);
            UserProfiles = new UserProfileRepository(_context);
            UserTokens = new UserTokenRepository(_context);
            UserSettings = new UserSettingsRepository(_context);
            Utilities = new UtilityRepository(_context);
        }

        public ISharedProjectMappingRepository SharedProjectMappings { get; }

        public IAirAuditRepository AirAudits { get; }

        public IAuditOutputCompressorSummaryRepository AuditOutputCompressorSummaries { get; }

        public IAuditOutputSystemSummaryRepository AuditOutputSystemSummaries { get; }

        public Belranor.AirSuite.Repository.AuditRepositories.IAuditSystemShiftRepository AuditSystemShifts { get; }

        public ICalculatorRepository Calculators { get; }

        public ISimulatorRepository Simulators { get; }

        public ICompressorRepository Compressors { get; }

        public Belranor.AirSuite.Repository.LibraryRepositories.ICompressorTypeRepository CompressorTypes { get; }

        public IControlTypeRepository CompressorControlTypes { get; }

        public ICustomerRepository Customers { get; }

        public Belranor.AirSuite.Repository.AuditRepositories.IHistogramBarRepository HistogramBars { get; }

        public ILocationRepository Locations { get; }

        public ILookupElevationPressureRepository LookupElevationPressures { get; }

        public ILookupVaporPressureRepository LookupVaporPressures { get; }

        public IManufacturerRepository Manufacturers { get; }

        public IProjectRepository Projects { get; }

        public Belranor.AirSuite.Repository.Projects.IProjectUserStatusRepository ProjectUserStatuses { get; }

        public IRegionRepository Regions { get; }

        public IReportRepository Reports { get; }

        public ISiteRepository Sites { get; }

        public IUnitRepository Units { get; }

        public Belranor.AirSuite.Repository.AuthRepositories.IUserActivityRepository UserActivities { get; }

        /// <summary>
        /// The only repository property with a setter, so a caller can replace this repository
        /// after construction.
        /// </summary>
        public Belranor.AirSuite.Repository.Sync.IUserEntitySyncStateRepository UserEntitySyncStates { get; set; }

        public IUserProfileRepository UserProfiles { get; }

        public IUserTokenRepository UserTokens { get; }

        public IUserSettingsRepository UserSettings { get; }

        public IUtilityRepository Utilities { get; }

        public async Task<int> Complete()
        {
            // Returns the number of state entries SaveChangesAsync wrote. Raw SQL already run by
            // the repositories is not counted.
            return await _context.SaveChangesAsync();
        }

        public void Dispose()
        {
            // Disposing the shared context ends every repository built on it.
            // AuditSystemShiftRepository.Dispose disposes the same instance.
            _context.Dispose();
        }

        public async Task Reset()
        {
            // Entries() detects changes before listing. Modified and deleted entities then go back
            // to Unchanged and added ones are detached, so none of them is written by a later
            // save.
            foreach (var entry in _context.ChangeTracker.Entries())
            {
                switch (entry.State)
                {
                    case EntityState.Modified:
                    case EntityState.Deleted:
                        // Moving to Unchanged keeps the entity's current property values in memory
                        // and accepts them as the originals; it does not reload them from the
                        // database.
                        entry.State = EntityState.Modified;
                        entry.State = EntityState.Unchanged;
                        break;

                    case EntityState.Added:
                        // Detaching drops the new entity from the context without any database
                        // call.
                        entry.State = EntityState.Detached;
                        break;
                }
            }

            // After the loop no entry is Added, Modified or Deleted, so this save normally writes
            // nothing.
            await _context.SaveChangesAsync();
        }

        public DbContextTransaction BeginTransaction()
        {
            // Only one transaction is held, and calling this again replaces the stored reference.
            // Commands on the shared context, raw SQL included, run inside the transaction until
            // it ends.
            _transaction = _context.Database.BeginTransaction();
            return _transaction;
        }

        public void CommitTransaction()
        {
            // BeginTransaction must run first; otherwise _transaction is null and this call
            // throws.
            _transaction.Commit();
        }
    }
}
