/*
 * Gathers the repositories behind one disposable object, so a caller reaches every store through a
 * single instance. Each property returns a repository interface. Complete returns Task<int> and
 * Reset returns Task. BeginTransaction hands back an Entity Framework 6 DbContextTransaction, and
 * CommitTransaction takes no argument.
 */
using Belranor.AirSuite.Repository.AuditRepositories;
using Belranor.AirSuite.Repository.Interfaces;
using System;
using System.Threading.Tasks;
using Belranor.AirSuite.Repository.AuthRepositories;
using Belranor.AirSuite.Repository.LibraryRepositories;
using Belranor.AirSuite.Repository.Projects;
using Belranor.AirSuite.Repository.Sync;
using System.Data.Entity;

namespace Belranor.AirSuite.Repository.Data
{
    public interface IUnitOfWork : IDisposable
    {
        IAirAuditRepository AirAudits { get; }

        IAuditOutputCompressorSummaryRepository AuditOutputCompressorSummaries { get; }

        IAuditOutputSystemSummaryRepository AuditOutputSystemSummaries { get; }

        IAuditSystemShiftRepository AuditSystemShifts { get; }

        ICalculatorRepository Calculators { get; }

        ICustomerRepository Customers { get; }

        ICompressorRepository Compressors { get; }

        ICompressorTypeRepository CompressorTypes { get; }

        IControlTypeRepository CompressorControlTypes { get; }

        IHistogramBarRepository HistogramBars { get; }

        ILocationRepository Locations { get; }

        ILookupElevationPressureRepository LookupElevationPressures { get; }

        ILookupVaporPressureRepository LookupVaporPressures { get; }

        IManufacturerRepository Manufacturers { get; }

        IProjectRepository Projects { get; }
        
        IProjectUserStatusRepository ProjectUserStatuses { get; }

        IRegionRepository Regions { get; }

        IReportRepository Reports { get; }

        ISharedProjectMappingRepository SharedProjectMappings { get; }

        ISimulatorRepository Simulators { get; }

        ISiteRepository Sites { get; }

        IUnitRepository Units { get; }

        IUserProfileRepository UserProfiles { get; }

        IUserTokenRepository UserTokens { get; }

        IUserSettingsRepository UserSettings { get; }

        IUtilityRepository Utilities { get; }

        IUserActivityRepository UserActivities { get; }
        /// <summary>
        /// This is the only property here with a setter, so the sync-state repository can be
        /// swapped after construction.
        /// </summary>
        IUserEntitySyncStateRepository UserEntitySyncStates { get; set; }
        Task<int> Complete();

        Task Reset();

        /// <summary>
        /// Returns the DbContextTransaction itself, so the caller can also call Commit, Rollback or
        /// Dispose on it directly.
        /// </summary>
        DbContextTransaction BeginTransaction();

        /// <summary>
        /// Has no transaction parameter, so call it on the same instance whose BeginTransaction
        /// opened the transaction.
        /// </summary>
        void CommitTransaction();
    }
}
