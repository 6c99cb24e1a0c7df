/*
 * Defines the Entity Framework 6 context that maps the application's entity classes to database
 * tables and holds the relationship, key and cascade rules for them. A static constructor
 * registers a database initializer once for the type, and the two instance constructors that take
 * a connection register it again and turn lazy loading off. OnModelCreating sets model-wide
 * conventions (decimal precision, singular table names, datetime2 columns), then configures each
 * relationship: composite keys, shared-key one-to-one links, join tables and which deletes
 * cascade. Callers query and save through the DbSet properties.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration.Conventions;
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Core.AuthModels;
using Belranor.AirSuite.Core.CalculatorModels;
using Belranor.AirSuite.Core.DashboardModels;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Core.LookupModels;
using Belranor.AirSuite.Core.Projects;
using Belranor.AirSuite.Core.ReportingModels;
using Belranor.AirSuite.Core.SettingsModels;
using Belranor.AirSuite.Core.SimulatorModels;
using Belranor.AirSuite.Core.SimulatorModels.SystemComparisons;
using Belranor.AirSuite.Core.Simulators;
using Belranor.AirSuite.Core.Simulators.SystemComparisons;
using Belranor.AirSuite.Core.Simulators.SystemComparisons.Output;
using Belranor.AirSuite.Core.Sync;
using Belranor.AirSuite.Core.Users;
using Belranor.AirSuite.Repository.Migrations;

namespace Belranor.AirSuite.Repository.Data
{
    public class BelranorDataContext : DbContext
    {
        /// <summary>
        /// Runs once, before the first use of the type, so the initializer is registered even when
        /// the parameterless constructor is used. Inside the generic argument, Configuration is
        /// resolved as a type name, so it binds to the Migrations Configuration class and not to
        /// the DbContext.Configuration property.
        /// </summary>
        static BelranorDataContext()
        {
            Database.SetInitializer<BelranorDataContext>(
                new CreateOrMigrateDatabaseInitializer<BelranorDataContext, Configuration>());
        }
        /// <summary>
        /// Reads the connection string named BelranorDataContext from the application config.
        /// Unlike the other two constructors, it leaves LazyLoadingEnabled at the EF default of
        /// true.
        /// </summary>
        public BelranorDataContext() : base("name=BelranorDataContext")
        {
        }

        /// <summary>
        /// Passing true makes the context own the connection, so disposing the context also
        /// disposes the connection; the caller must not reuse it afterwards.
        /// </summary>
        public BelranorDataContext(DbConnection connection)
            : base(connection, true)
        {
            // With lazy loading off, navigation properties stay empty unless they are loaded with
            // Include or an explicit load.
            Configuration.LazyLoadingEnabled = false;
            // SetInitializer is static per context type, so every construction through this path
            // replaces the registration with an equivalent one.
            Database.SetInitializer(new CreateOrMigrateDatabaseInitializer<BelranorDataContext, Configuration>());

        }

        /// <summary>
        /// EF treats the argument as a config entry when it has the form name=Key and otherwise as
        /// a full connection string.
        /// </summary>
        public BelranorDataContext(string nameOrConnectionString) : base(nameOrConnectionString)
        {
            Configuration.LazyLoadingEnabled = false;
            Database.SetInitializer<BelranorDataContext>(new CreateOrMigrateDatabaseInitializer<BelranorDataContext, Configuration>());
        }


        #region Air Suite
        public DbSet<AirSuiteVersion> AirSuiteVersions { get; set; }
        public virtual DbSet<AuditOutputCompressorSummary> AuditOutputCompressorSummaries { get; set; }
        public virtual DbSet<AuditCompressor> AuditCompressors { get; set; }
        public virtual DbSet<AuditOutputCompressor> AuditOutputCompressors { get; set; }
        public virtual DbSet<AuditOutputSystemSummary> AuditOutputSystemSummaries { get; set; }
        public virtual DbSet<AuditSystemShift> AuditSystemShifts { get; set; }
        public virtual DbSet<AuditCompressorShift> AuditCompressorShifts { get; set; }
        public virtual DbSet<BasicComparisonOutputSummary> BasicComparisonOutputComparisonSummaries { get; set; }
        public virtual DbSet<BasicComparisonOutputCompressorPoint> BasicComparisonOutputCompressorPoints { get; set; }
        public virtual DbSet<BasicComparisonOutputCompressorSummary> BasicComparisonOutputCompressorSummaries { get; set; }
        public virtual DbSet<CalculatorType> CalculatorTypes { get; set; }
        public virtual DbSet<Core.CalculatorModels.Calculator> Calculators { get; set; }
        public virtual DbSet<Contact> Contacts { get; set; }
        public virtual DbSet<ProjectContact> ProjectContacts { get; set; }
        public virtual DbSet<Customer> Customers { get; set; }
        public virtual DbSet<Compressor> Compressors { get; set; }
        public virtual DbSet<CompressorType> CompressorTypes { get; set; }
        /// <summary>
        /// Table names come from entity class names, not from these property names, so this set
        /// maps to a table named CompressorControlType.
        /// </summary>
        public virtual DbSet<CompressorControlType> ControlTypes { get; set; }

        public virtual DbSet<CompressorSpecs> CompressorSpecs { get; set; }
        public virtual DbSet<CompressorMeasurement> CompressorPerfMeasurements { get; set; }
        public virtual DbSet<AuditDataFile> DataFiles { get; set; }
        public virtual DbSet<AuditDataFileChannel> DataFileChannels { get; set; }
        public virtual DbSet<HistogramBar> HistogramBars { get; set; }

        public virtual DbSet<Location> Locations { get; set; }
        public virtual DbSet<LookupElevationPressure> LookupElevationPressures { get; set; }

        public virtual DbSet<LookupVaporPressure> LookupVaporPressures { get; set; }
        public virtual DbSet<Manufacturer> Manufacturers { get; set; }
        public virtual DbSet<Project> Projects { get; set; }
        /// <summary>
        /// Keyed by ProjectId and mapped to the ProjectHeader table in OnModelCreating.
        /// </summary>
        public virtual DbSet<Core.Projects.ProjectHeader> ProjectHeaders { get; set; }
        /// <summary>
        /// Singular property name; the table name still follows the entity class.
        /// </summary>
        public virtual DbSet<ProjectStatus> ProjectStatus { get; set; }
        public virtual DbSet<ProjectUserStatus> ProjectUserStatus { get; set; }

        public virtual DbSet<SharedProjectMapping> SharedProjectMappings { get; set; }
        public virtual DbSet<Region> Regions { get; set; }

        public virtual DbSet<ReportType> ReportTypes { get; set; }
        public virtual DbSet<ReportTemplate> ReportTemplates { get; set; }
        public virtual DbSet<ReportSectionConfiguration> ReportSectionConfigs { get; set; }
        public virtual DbSet<Shift> Shifts { get; set; }
        public virtual DbSet<SystemShift> SystemShifts { get; set; }
        public virtual DbSet<Simulator> Simulators { get; set; }

        public virtual DbSet<SimulatorCagiCompressor> SimulatorCagiCompressors { get; set; }
        public virtual DbSet<SimulatorSystemComparison> SimulatorSystemComparisons { get; set; }
        public virtual DbSet<SimulatorSystem> SimulatorSystems { get; set; }
        public virtual DbSet<SystemCompressor> SystemCompressors { get; set; }
        public virtual DbSet<SimulatorCompressorMeasurement> SimulatorCompressorMeasurement { get; set; }
        public virtual DbSet<SimulatorType> SimulatorTypes { get; set; }
        public virtual DbSet<Site> Sites { get; set; }
        public virtual DbSet<Unit> Units { get; set; }
        public virtual DbSet<UnitType> UnitTypes { get; set; }
        public virtual DbSet<UserProfile> UserProfiles { get; set; }

        public virtual DbSet<UserRole> UserRoles { get; set; }
        public virtual DbSet<Role> Roles { get; set; }

        public virtual DbSet<UserToken> UserTokens { get; set; }
        public virtual DbSet<UserSettings> UserSettings { get; set; }
        public virtual DbSet<UserUnitSettings> UserUnitSettings { get; set; }
        public virtual DbSet<UserActivity> UserActivity { get; set; }
        public virtual DbSet<Utility> Utilities { get; set; }
        public virtual DbSet<SimulatorControl> SimulatorControls { get; set; }
        public virtual DbSet<SystemComparisonOutputSystem> SystemComparisonOutputSystems { get; set; }
        public virtual DbSet<SystemRangePerformancePoint> SystemRangePerformancePoints { get; set; }
        public virtual DbSet<SystemShiftSummary> SystemShiftSummaries { get; set; }

        public virtual DbSet<UserEntitySyncState> UserEntitySyncStates { get; set; }
        public virtual DbSet<EntityType> EntityTypes { get; set; }

        /// <summary>
        /// EF6 builds the model once per context type per app domain and caches it, so changes here
        /// take effect only for a new process and need a matching migration.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // The default decimal convention is swapped for precision 38, scale 18. For example,
            // 1234.5678 keeps all four fractional digits, whereas the default scale of 2 would
            // store 1234.57.
            modelBuilder.Conventions.Remove<DecimalPropertyConvention>();
            modelBuilder.Conventions.Add(new DecimalPropertyConvention(38, 18));
            // Without pluralization, tables take the singular class name, such as Customer rather
            // than Customers.
            modelBuilder.Conventions.Remove<PluralizingTableNameConvention>();
            // SQL Server datetime only accepts years from 1753, so an unset DateTime (year 0001)
            // would fail on save. datetime2 accepts the full .NET range.
            modelBuilder.Properties<DateTime>().Configure(c => c.HasColumnType("datetime2"));
            // Self-referencing many-to-many stored in the LinkedCustomer join table. WithMany()
            // has no inverse collection, so linking A to B adds one row (A, B) and does not make B
            // list A.
            modelBuilder.Entity<Customer>()
                .HasMany(c => c.LinkedCustomers)
                .WithMany()
                .Map(m =>
                {
                    m.MapLeftKey("CustomerId");
                    m.MapRightKey("LinkedCustomerId");
                    m.ToTable("LinkedCustomer");
                });

            // Because the relationship is optional, LocationId must be a nullable property.
            modelBuilder.Entity<Customer>()
                         .HasOptional(c => c.Location)
                         .WithMany(l => l.Customers)
                         .HasForeignKey(c => c.LocationId);


            // Projects point to their owning profile through a nullable UserProfileId and are not
            // cascaded. When a profile is deleted, EF clears the key only on projects already
            // loaded in the context.
            modelBuilder.Entity<UserProfile>().HasMany(p => p.Projects).WithOptional()
                        .HasForeignKey(u => u.UserProfileId).WillCascadeOnDelete(false);
            // Customers, sites, utilities and compressors require a profile and do not cascade, so
            // they must be deleted or reassigned before their profile can be deleted.
            modelBuilder.Entity<UserProfile>().HasMany(p => p.Customers).WithRequired()
                        .HasForeignKey(c => c.UserProfileId).WillCascadeOnDelete(false);
            modelBuilder.Entity<UserProfile>().HasMany(p => p.Sites).WithRequired()
                        .HasForeignKey(c => c.UserProfileId).WillCascadeOnDelete(false);
            modelBuilder.Entity<UserProfile>().HasMany(p => p.Utilities).WithRequired()
                        .HasForeignKey(c => c.UserProfileId).WillCascadeOnDelete(false);
            modelBuilder.Entity<UserProfile>().HasMany(p => p.Compressors).WithRequired()
                        .HasForeignKey(c => c.UserProfileId).WillCascadeOnDelete(false);
            // One-to-one where UserSettings is the dependent and uses the profile's key as its own
            // primary key.
            modelBuilder.Entity<UserProfile>().HasOptional(c => c.Settings).WithRequired();

            // UserSettings is the principal here, so UserUnitSettings shares its key. A profile,
            // its settings and its unit settings therefore all carry the same key value.
            modelBuilder.Entity<UserSettings>().HasRequired(c => c.UserUnitSettings).WithRequiredPrincipal();

            // Deleting a customer leaves its projects in place; loaded projects have their
            // reference cleared.
            modelBuilder.Entity<Customer>()
                .HasMany(p => p.Projects)
                .WithOptional()
                .WillCascadeOnDelete(false);
            // Contacts require their customer, and in the next mapping their project, without
            // cascading, so contacts must be removed before either owner.
            modelBuilder.Entity<Customer>()
                .HasMany(p => p.Contacts)
                .WithRequired()
                .WillCascadeOnDelete(false);
            modelBuilder.Entity<Project>()
                .HasMany(p => p.Contacts)
                .WithRequired()
                .WillCascadeOnDelete(false);

            // Optional-to-optional with the compressor as principal, so the foreign key column is
            // placed in the CompressorSpecs table. Of these four owners, only
            // SimulatorCagiCompressor also cascades its delete to the specs row.
            modelBuilder.Entity<Compressor>()
                .HasOptional(c => c.CompressorSpecs)
                .WithOptionalPrincipal();
            modelBuilder.Entity<AuditCompressor>()
                .HasOptional(c => c.CompressorSpecs)
                .WithOptionalPrincipal();
            modelBuilder.Entity<SimulatorCagiCompressor>()
                .HasOptional(c => c.CompressorSpecs)
                .WithOptionalPrincipal().WillCascadeOnDelete();
            modelBuilder.Entity<SystemCompressor>()
                .HasOptional(c => c.CompressorSpecs)
                .WithOptionalPrincipal();
            // AirAudit is the dependent and shares the project's key; deleting the project deletes
            // its audit.
            modelBuilder.Entity<Project>()
                .HasOptional(c => c.AirAudit)
                .WithRequired().WillCascadeOnDelete();
            // Calculators, simulators and per-user status rows all require a project and are
            // deleted with it.
            modelBuilder.Entity<Project>()
                .HasMany(c => c.Calculators)
                .WithRequired()
                .HasForeignKey(x => x.ProjectId).WillCascadeOnDelete();
            modelBuilder.Entity<Project>()
                .HasMany(c => c.Simulators)
                .WithRequired()
                .HasForeignKey(s => s.ProjectId).WillCascadeOnDelete();
            modelBuilder.Entity<Project>()
                         .HasMany(c => c.ProjectUserStatus)
                         .WithRequired()
                         .HasForeignKey(s => s.ProjectId)
                         .WillCascadeOnDelete(true);
            // Deleting a system comparison deletes its systems.
            modelBuilder.Entity<SimulatorSystemComparison>()
                .HasMany(c => c.Systems)
                .WithRequired()
                .WillCascadeOnDelete();
            // Each of the three comparisons is an optional one-to-one dependent that takes the
            // simulator's key and is deleted with it.
            modelBuilder.Entity<Simulator>()
                .HasOptional(c => c.ControlComparison)
                .WithRequired().WillCascadeOnDelete();
            modelBuilder.Entity<Simulator>()
                .HasOptional(c => c.BasicComparison)
                .WithRequired().WillCascadeOnDelete();
            modelBuilder.Entity<Simulator>()
                .HasOptional(c => c.SystemComparison)
                .WithRequired().WillCascadeOnDelete();
            // WithRequiredPrincipal makes SimulatorSystem the principal, so its Utility, Site and
            // ShiftSet rows take the system's key and are deleted with it.
            modelBuilder.Entity<SimulatorSystem>()
                .HasRequired(c => c.Utility)
                .WithRequiredPrincipal().WillCascadeOnDelete();
            modelBuilder.Entity<SimulatorSystem>()
                .HasRequired(c => c.Site)
                .WithRequiredPrincipal().WillCascadeOnDelete();
            modelBuilder.Entity<SimulatorSystem>()
                .HasRequired(c => c.ShiftSet)
                .WithRequiredPrincipal().WillCascadeOnDelete();

            // A given original/copy project pair can be stored only once.
            modelBuilder.Entity<SharedProjectMapping>()
                .HasKey(u => new { u.OriginalProjectId, u.CopiedProjectId });

            // Id alone need not be unique. For example, compressor Id 3 in system 1 and Id 3 in
            // system 2 are separate rows.
            modelBuilder.Entity<SystemCompressor>()
                .HasKey(u => new { u.Id, u.SimulatorSystemId });
            // The foreign key SimulatorSystemId is also part of the compressor's key; deleting the
            // system deletes its compressors.
            modelBuilder.Entity<SimulatorSystem>()
                .HasMany(c => c.Compressors)
                .WithRequired()
                .HasForeignKey(x => x.SimulatorSystemId)
                .WillCascadeOnDelete();

            // Deleting a shift set deletes its shifts.
            modelBuilder.Entity<SystemShiftSet>()
                .HasMany(c => c.Shifts)
                .WithRequired().WillCascadeOnDelete();

            // As with SimulatorSystem, the audit is the principal and its Utility and Site take
            // the audit's key, cascading on delete.
            modelBuilder.Entity<AirAudit>()
                .HasRequired(c => c.Utility)
                .WithRequiredPrincipal().WillCascadeOnDelete();

            modelBuilder.Entity<AirAudit>()
                .HasRequired(c => c.Site)
                .WithRequiredPrincipal().WillCascadeOnDelete();
            // The ProjectCustomer row takes the project's key and is deleted with the project.
            modelBuilder.Entity<Project>()
                .HasRequired(r => r.ProjectCustomer)
                .WithRequiredPrincipal().WillCascadeOnDelete();

            // Inputs and outputs are keyed under their calculator and project, and a calculator is
            // keyed under its project. Ids therefore only need to be unique within that scope.
            modelBuilder.Entity<CalculatorInput>()
                .HasKey(t => new { t.Id, t.CalculatorId, t.ProjectId });
            modelBuilder.Entity<CalculatorOutput>()
                .HasKey(t => new { t.Id, t.CalculatorId, t.ProjectId });
            modelBuilder.Entity<Core.CalculatorModels.Calculator>()
                .HasKey(t => new { t.Id, t.ProjectId });
            // Calculator types are lookup rows; a type cannot be deleted while a calculator uses
            // it.
            modelBuilder.Entity<Core.CalculatorModels.Calculator>()
                .HasRequired(c => c.CalculatorType)
                .WithMany()
                .WillCascadeOnDelete(false);
            // The two-part foreign key matches the calculator's composite key, and deleting a
            // calculator deletes its inputs.
            modelBuilder.Entity<Core.CalculatorModels.Calculator>()
                .HasMany(c => c.Inputs)
                .WithRequired()
                .HasForeignKey(t => new { t.CalculatorId, t.ProjectId })
                .WillCascadeOnDelete(true);
            modelBuilder.Entity<Core.CalculatorModels.Calculator>()
                .HasMany(c => c.Outputs)
                .WithOptional()
                .HasForeignKey(t => new { t.CalculatorId, t.ProjectId })
                .WillCascadeOnDelete(false);

            // A simulator type cannot be deleted while a simulator refers to it.
            modelBuilder.Entity<Simulator>()
                .HasRequired(c => c.SimulatorType)
                .WithMany()
                .WillCascadeOnDelete(false);

            // Deleting a report type cascades to its templates. Section configs do not cascade
            // from a template, so a delete fails while any template involved still has configs.
            modelBuilder.Entity<ReportTemplate>()
                .HasRequired(r => r.ReportType)
                .WithMany().WillCascadeOnDelete();
            modelBuilder.Entity<ReportSectionConfiguration>()
                .HasRequired(r => r.ReportTemplate)
                .WithMany().WillCascadeOnDelete(false);
            // The six unit references point to shared unit lookup rows, and none cascade, so a
            // unit cannot be deleted while any user's settings use it.
            modelBuilder.Entity<UserUnitSettings>()
                .HasRequired(u => u.DistanceUnit)
                .WithMany().WillCascadeOnDelete(false);
            modelBuilder.Entity<UserUnitSettings>()
                .HasRequired(u => u.FlowUnit)
                .WithMany().WillCascadeOnDelete(false);
            modelBuilder.Entity<UserUnitSettings>()
                .HasRequired(u => u.PowerUnit)
                .WithMany().WillCascadeOnDelete(false);
            modelBuilder.Entity<UserUnitSettings>()
                .HasRequired(u => u.PressureUnit)
                .WithMany().WillCascadeOnDelete(false);
            modelBuilder.Entity<UserUnitSettings>()
                .HasRequired(u => u.TemperatureUnit)
                .WithMany().WillCascadeOnDelete(false);
            modelBuilder.Entity<UserUnitSettings>()
                .HasRequired(u => u.VolumeUnit)
                .WithMany().WillCascadeOnDelete(false);
            // The site is optional for a calculator, and deleting a site does not delete
            // calculators.
            modelBuilder.Entity<Core.CalculatorModels.Calculator>()
                .HasOptional(u => u.Site)
                .WithMany().WillCascadeOnDelete(false);

            // Air Audit Project Changes
            modelBuilder.Entity<AuditDataFile>()
                .HasKey(t => new { t.Id, t.AirAuditId });

            // Data files are keyed by Id together with AirAuditId and are deleted with their
            // audit.
            modelBuilder.Entity<AirAudit>()
                .HasMany(r => r.DataFiles)
                .WithRequired()
                .HasForeignKey(x => x.AirAuditId).WillCascadeOnDelete();
            // Audit compressors use the same audit-scoped composite key and are deleted with their
            // audit.
            modelBuilder.Entity<AuditCompressor>()
                .HasKey(t => new { t.Id, t.AirAuditId });

            modelBuilder.Entity<AirAudit>()
                .HasMany(r => r.Compressors)
                .WithRequired()
                .HasForeignKey(x => x.AirAuditId).WillCascadeOnDelete();

            // Deleting an audit compressor also deletes its measurements, even though the link is
            // optional.
            modelBuilder.Entity<AuditCompressor>()
                .HasMany(c => c.AuditMeasurements)
                .WithOptional().WillCascadeOnDelete();

            // Measurements require their compressor through CompressorId and are deleted with it.
            modelBuilder.Entity<Compressor>()
                .HasMany(r => r.Measurements)
                .WithRequired()
                .HasForeignKey(x => x.CompressorId).WillCascadeOnDelete();
            // Simulator measurements are optional and not cascaded; EF clears the reference only
            // on loaded rows when the compressor is deleted.
            modelBuilder.Entity<SimulatorCagiCompressor>()
                .HasMany(c => c.SimulatorMeasurements)
                .WithOptional().WillCascadeOnDelete(false);
            modelBuilder.Entity<SystemCompressor>()
                .HasMany(c => c.SimulatorMeasurements)
                .WithOptional().WillCascadeOnDelete(false);

            // Deleting a basic comparison summary deletes its compressor summaries, and through
            // the next mapping their data points.
            modelBuilder.Entity<BasicComparisonOutputSummary>()
                .HasMany(o => o.Compressors).WithRequired()
                .HasForeignKey(c => c.BasicComparisonId).WillCascadeOnDelete();
            modelBuilder.Entity<BasicComparisonOutputCompressorSummary>()
                .HasMany(s => s.DataPoints).WithRequired()
                .HasForeignKey(c => c.BasicComparisonOutputCompressorSummaryId).WillCascadeOnDelete();

            // The same two-level cascade applies to control comparison outputs: summary, then
            // controls, then data points.
            modelBuilder.Entity<ControlComparisonOutputSummary>()
                .HasMany(o => o.Controls).WithRequired()
                .HasForeignKey(c => c.ControlsComparisonId).WillCascadeOnDelete();
            modelBuilder.Entity<ControlComparisonOutputControlSummary>()
                .HasMany(s => s.DataPoints).WithRequired()
                .HasForeignKey(c => c.ControlComparisonOutputControlSummaryId).WillCascadeOnDelete();

            // ProjectHeader has no Id of its own; ProjectId is its key, with the table named
            // explicitly.
            modelBuilder.Entity<ProjectHeader>()
                .HasKey(x => x.ProjectId)
                .ToTable("ProjectHeader");

            // The composite key lets a user hold a given role at most once.
            modelBuilder.Entity<UserRole>().HasKey(c => new { c.UserProfileId, c.RoleId });
        }
        #endregion
    }
}
