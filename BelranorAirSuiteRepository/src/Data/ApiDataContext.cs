/*
 * Defines the Entity Framework 6 context for the repository. Every constructor path registers
 * ApiCreateOrMigrateDatabaseInitializer, which runs the first time the database is used.
 * OnModelCreating is called once when the model is built. It swaps the default decimal, table-name
 * and DateTime conventions, then maps the relationships, composite keys and cascade rules between
 * the core model types. Types configured there are part of the model even without a DbSet below,
 * because modelBuilder.Entity<T>() registers them.
 */
using Belranor.AirSuite.Core;
using Belranor.AirSuite.Core.DashboardModels;
using Belranor.AirSuite.Core.AuthModels;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Core.SimulatorModels;
using Belranor.AirSuite.Core.SettingsModels;
using Belranor.AirSuite.Core.ReportingModels;
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Core.CalculatorModels;
using Belranor.AirSuite.Core.SimulatorModels.SystemComparisons;
using Belranor.AirSuite.Repository.Migrations;
using Belranor.AirSuite.Core.Sync;

using System;
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration.Conventions;

using Newtonsoft.Json;
using Belranor.AirSuite.Core.Simulators.SystemComparisons;

namespace Belranor.AirSuite.Repository.Data
{
	/// <summary>
	/// Entity framework databse 
	/// </summary>
    public class ApiDataContext : DbContext
    {
        #region Tables
        /// <summary>
        /// The sets are virtual so that a derived class or a mocking library can replace them.
        /// </summary>
        public virtual DbSet<UserProfile> UserProfiles { get; set; }

        public virtual DbSet<AirSuiteVersion> AirSuiteVersions { get; set; }

        public virtual DbSet<Customer> Customers { get; set; }

        /// <summary>
        /// Tracks sync state per user and entity; other entities are reached through navigation
        /// properties or Set&lt;T&gt;().
        /// </summary>
        public virtual DbSet<UserEntitySyncState> UserEntitySyncStates { get; set; }
        public virtual DbSet<EntityType> EntityTypes { get; set; }
        #endregion

        /// <summary>
        /// Contructor
        /// </summary>
        public ApiDataContext() : base("BelranorDataContext")
        {
        }

        /// <summary>
        /// Constructor used when AssemblyInitialize is called to ensure initialization occurs for multi-threaded test deployments
        /// </summary>
        /// <param name="connection"></param>
        public ApiDataContext(System.Data.Common.DbConnection connection) : base(connection, true)
        {
			// The connection constructor passes true to the base, so disposing the context also
			// disposes the connection. Lazy loading is switched off, so related data must be
			// loaded explicitly, for example with Include. The default constructor does not do
			// this, so its instances keep lazy loading on.
			Configuration.LazyLoadingEnabled = false;

			// SetInitializer replaces whatever initializer was registered for ApiDataContext, so
			// calling it again here has the same effect as the static constructor.
			System.Data.Entity.Database.SetInitializer(new ApiCreateOrMigrateDatabaseInitializer<ApiDataContext, ApiConfiguration>());
		}

        /// <summary>
        /// Takes either a connection-string name from configuration or a full connection string,
        /// and applies the same lazy-loading and initializer settings as the connection
        /// constructor.
        /// </summary>
        public ApiDataContext(string nameOrConnectionString) : base(nameOrConnectionString)
        {
            Configuration.LazyLoadingEnabled = false;
            System.Data.Entity.Database.SetInitializer(new ApiCreateOrMigrateDatabaseInitializer<ApiDataContext, ApiConfiguration>());
        }

		/// <summary>
		/// Replace the default entity framework database initialize function with a 
		/// new function that also updates the data
		/// </summary>
		static ApiDataContext()
		{
			// Runs once, before any instance is created, so even contexts made with the
			// parameterless constructor get the create-or-migrate initializer.
			System.Data.Entity.Database.SetInitializer(new ApiCreateOrMigrateDatabaseInitializer<ApiDataContext, ApiConfiguration>());
		}

        /// <summary>
        /// Entity framework object creation routine.
        /// </summary>
        /// <param name="modelBuilder"></param>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            //need to change the default decimalconvention to core sql server limit of 38 digits
            modelBuilder.Conventions.Remove<DecimalPropertyConvention>();
            // Every decimal column becomes decimal(38,18): 20 digits before the point and 18
            // after, so 12345.678901 is stored exactly instead of being rounded to 2 places.
            modelBuilder.Conventions.Add(new DecimalPropertyConvention(38, 18));
            
            // Turn off Plural Table Names
            modelBuilder.Conventions.Remove<PluralizingTableNameConvention>();

            // Change the default datetime to sql server datetime2, because when computer 
            //      culture is set to en-GB the datetime is not the right type.
            modelBuilder.Properties<DateTime>().Configure(c => c.HasColumnType("datetime2"));
            
            // Self-referencing many-to-many through the LinkedCustomer join table. WithMany() has
            // no inverse, so the link is one-directional: when A links B, only the row
            // (CustomerId=A, LinkedCustomerId=B) exists.
            modelBuilder.Entity<Customer>()
				.HasMany<Customer>(c => c.LinkedCustomers)
				.WithMany()
				.Map(m =>
				{
					m.MapLeftKey("CustomerId");
					m.MapRightKey("LinkedCustomerId");
					m.ToTable("LinkedCustomer");
				});

			// A Customer whose LocationId is null has no location; Location.Customers is the
			// inverse collection.
			modelBuilder.Entity<Customer>()
				.HasOptional(c => c.Location)
				.WithMany(l => l.Customers)
				.HasForeignKey(c => c.LocationId);
				
			//user profile entites
			modelBuilder.Entity<UserProfile>()
                .HasMany(p => p.Projects)
                .WithRequired()
                .HasForeignKey(c => c.UserProfileId)
                .WillCascadeOnDelete(false);
            // Each child collection requires a UserProfileId, but cascade is off. Deleting a
            // profile that still owns customers, sites, utilities, compressors or projects fails
            // on the foreign key, so the children must be removed first.
            modelBuilder.Entity<UserProfile>()
                .HasMany(p => p.Customers)
                .WithRequired()
                .HasForeignKey(c => c.UserProfileId)
                .WillCascadeOnDelete(false);
            modelBuilder.Entity<UserProfile>()
                .HasMany(p => p.Sites)
                .WithRequired()
                .HasForeignKey(c => c.UserProfileId)
                .WillCascadeOnDelete(false);
            modelBuilder.Entity<UserProfile>()
                .HasMany(p => p.Utilities)
                .WithRequired()
                .HasForeignKey(c => c.UserProfileId)
                .WillCascadeOnDelete(false);
            modelBuilder.Entity<UserProfile>()
                .HasMany(p => p.Compressors)
                .WithRequired()
                .HasForeignKey(c => c.UserProfileId)
                .WillCascadeOnDelete(false);
            // One-to-one with a shared key: the UserSettings row uses the profile's key as its own
            // and cannot exist without the profile.
            modelBuilder.Entity<UserProfile>()
                .HasOptional(c => c.Settings)
                .WithRequired();

            // UserSettings is the principal here, so UserUnitSettings shares the settings key.
            modelBuilder.Entity<UserSettings>()
                .HasRequired(c => c.UserUnitSettings)
                .WithRequiredPrincipal();

            // Projects may exist with no customer. This is separate from the required
            // ProjectCustomer mapped in the Audit region.
            modelBuilder.Entity<Customer>()
                .HasMany(p => p.Projects)
                .WithOptional()
                .WillCascadeOnDelete(false);            
            modelBuilder.Entity<Customer>()
                .HasMany(p => p.Contacts)
                .WithRequired()
                .WillCascadeOnDelete(false);

            // With WithOptionalPrincipal the compressor is the principal, and the specs table
            // carries the foreign key column. This holds for each of the four compressor types
            // below, but only SimulatorCagiCompressor deletes its specs with it.
            modelBuilder.Entity<Compressor>()
                .HasOptional(c => c.CompressorSpecs)
                .WithOptionalPrincipal();
            modelBuilder.Entity<AuditCompressor>()
                .HasOptional(c => c.CompressorSpecs)
                .WithOptionalPrincipal();
            modelBuilder.Entity<SimulatorCagiCompressor>()
                .HasOptional(c => c.CompressorSpecs)
                .WithOptionalPrincipal()
                .WillCascadeOnDelete();
            modelBuilder.Entity<SystemCompressor>()
                .HasOptional(c => c.CompressorSpecs)
                .WithOptionalPrincipal();

            #region Project
            // An AirAudit shares its project's key and is deleted with the project.
            modelBuilder.Entity<Project>()
               .HasOptional(c => c.AirAudit)
               .WithRequired()
               .WillCascadeOnDelete();

            modelBuilder.Entity<Project>()
                .HasMany(c => c.Calculators)
                .WithRequired()
                .HasForeignKey(x => x.ProjectId)
                .WillCascadeOnDelete();

            modelBuilder.Entity<Project>()
                .HasMany(c => c.Simulators)
                .WithRequired()
                .HasForeignKey(s => s.ProjectId)
                .WillCascadeOnDelete();
            #endregion

            #region Simulators

            #region SystemComparisons
            modelBuilder.Entity<SimulatorSystemComparison>()
               .HasMany(c => c.Systems)
               .WithRequired()
               .WillCascadeOnDelete();
            modelBuilder.Entity<SimulatorSystem>()
              .HasMany(c => c.Compressors)
              .WithRequired()
              .HasForeignKey(x => x.SimulatorSystemId)
              .WillCascadeOnDelete();

            // Composite key: the same Id may appear in different systems, because uniqueness is
            // only per (Id, SimulatorSystemId).
            modelBuilder.Entity<SystemCompressor>().HasKey(u => new
            {
                u.Id,
                u.SimulatorSystemId
            }); 
          
            // The simulator system is the principal for Utility, Site and ShiftSet. Each shares
            // the system's key and is deleted with it.
            modelBuilder.Entity<SimulatorSystem>()
              .HasRequired(c => c.Utility)
              .WithRequiredPrincipal()
              .WillCascadeOnDelete();
            modelBuilder.Entity<SimulatorSystem>()
              .HasRequired(c => c.Site)
              .WithRequiredPrincipal()
              .WillCascadeOnDelete();
            modelBuilder.Entity<SimulatorSystem>()
              .HasRequired(c => c.ShiftSet)
              .WithRequiredPrincipal()
              .WillCascadeOnDelete();

            modelBuilder.Entity<SystemShiftSet>()
              .HasMany(c => c.Shifts)
              .WithRequired()
              .WillCascadeOnDelete();
            #endregion

            // A simulator has at most one comparison of each kind. Deleting a simulator cascades
            // Simulator → SystemComparison → Systems → Compressors, Utility, Site and ShiftSet →
            // Shifts.
            modelBuilder.Entity<Simulator>()
               .HasOptional(c => c.ControlComparison)
               .WithRequired()
               .WillCascadeOnDelete();
            modelBuilder.Entity<Simulator>()
              .HasOptional(c => c.BasicComparison)
              .WithRequired()
              .WillCascadeOnDelete();
            modelBuilder.Entity<Simulator>()
              .HasOptional(c => c.SystemComparison)
              .WithRequired()
              .WillCascadeOnDelete();

            #endregion

            #region Audit
            modelBuilder.Entity<AirAudit>().HasRequired(c => c.Utility).WithRequiredPrincipal().WillCascadeOnDelete();
            modelBuilder.Entity<AirAudit>().HasRequired(c => c.Site).WithRequiredPrincipal().WillCascadeOnDelete();
            // ProjectCustomer shares the project key and is deleted with the project.
            modelBuilder.Entity<Project>().HasRequired(c => c.ProjectCustomer).WithRequiredPrincipal().WillCascadeOnDelete();

            // Calculator types are lookups; a type still used by a calculator cannot be deleted.
            modelBuilder.Entity<Calculator>().HasRequired(c => c.CalculatorType).WithMany().WillCascadeOnDelete(false);
            // EF matches composite foreign key properties to the principal key by position, so
            // (CalculatorId, ProjectId) must stay in the same order as Calculator's key (Id,
            // ProjectId).
            modelBuilder.Entity<Calculator>().HasMany(c => c.Inputs).WithRequired()
                .HasForeignKey(t => new {
                    t.CalculatorId,
                    t.ProjectId
                })
                .WillCascadeOnDelete(true);

            // Outputs may have null foreign keys and are not deleted with their calculator.
            modelBuilder.Entity<Calculator>().HasMany(c => c.Outputs).WithOptional()
                .HasForeignKey(t => new {
                    t.CalculatorId,
                    t.ProjectId
                })
                .WillCascadeOnDelete(false);

            // Input and output keys embed the parent key, so an Id only needs to be unique within
            // one calculator of one project.
            modelBuilder.Entity<CalculatorInput>().HasKey(u => new
            {
                u.Id,
                u.CalculatorId,
                u.ProjectId
            });

            modelBuilder.Entity<Calculator>().HasKey(u => new
             {
                 u.Id,
                 u.ProjectId
             });

            modelBuilder.Entity<CalculatorOutput>().HasKey(u => new
            {
                u.Id,
                u.CalculatorId,
                u.ProjectId
            });
            #endregion

            #region Simulator
            // Simulator types are lookups, protected from deletion while in use.
            modelBuilder.Entity<Simulator>().HasRequired(c => c.SimulatorType).WithMany().WillCascadeOnDelete(false);
            #endregion

            #region Reporting
            // Deleting a report type deletes its templates. A template that still has section
            // configurations cannot be deleted, because that link does not cascade.
            modelBuilder.Entity<ReportTemplate>().HasRequired(r => r.ReportType).WithMany().WillCascadeOnDelete();
            modelBuilder.Entity<ReportSectionConfiguration>().HasRequired(r => r.ReportTemplate).WithMany().WillCascadeOnDelete(false);

            // Unit lookups are shared across users, so cascade is off on every unit reference.
            modelBuilder.Entity<UserUnitSettings>().HasRequired(u => u.DistanceUnit).WithMany().WillCascadeOnDelete(false);
            modelBuilder.Entity<UserUnitSettings>().HasRequired(u => u.FlowUnit).WithMany().WillCascadeOnDelete(false);
            modelBuilder.Entity<UserUnitSettings>().HasRequired(u => u.PowerUnit).WithMany().WillCascadeOnDelete(false);
            modelBuilder.Entity<UserUnitSettings>().HasRequired(u => u.PressureUnit).WithMany().WillCascadeOnDelete(false);
            modelBuilder.Entity<UserUnitSettings>().HasRequired(u => u.TemperatureUnit).WithMany().WillCascadeOnDelete(false);
            modelBuilder.Entity<UserUnitSettings>().HasRequired(u => u.VolumeUnit).WithMany().WillCascadeOnDelete(false);

            modelBuilder.Entity<Calculator>().HasOptional(u => u.Site).WithMany().WillCascadeOnDelete(false);

            // Data file keys are unique per audit; the foreign key below reuses AirAuditId from
            // that key.
            modelBuilder.Entity<AuditDataFile>().HasKey(u => new
            {
                u.Id,
                u.AirAuditId
            });
            modelBuilder.Entity<AirAudit>().HasMany(r => r.DataFiles).WithRequired()
                .HasForeignKey(x => new { x.AirAuditId })
                .WillCascadeOnDelete();

            modelBuilder.Entity<AuditCompressor>().HasKey(u => new
            {
                u.Id,
                u.AirAuditId
            });
            modelBuilder.Entity<AirAudit>().HasMany(r => r.Compressors).WithRequired()
                .HasForeignKey(x => new { x.AirAuditId })
                .WillCascadeOnDelete();

            modelBuilder.Entity<AuditCompressor>().HasMany(c => c.AuditMeasurements)
                .WithOptional()
                .WillCascadeOnDelete();

            // No cascade rule is set here, so EF's default for required relationships applies:
            // measurements are deleted with their compressor.
            modelBuilder.Entity<Compressor>().HasMany(r => r.Measurements)
                .WithRequired()
                .HasForeignKey(x => new { x.CompressorId });

            // Simulator measurements only point optionally to their compressor and are kept when
            // it is deleted.
            modelBuilder.Entity<SimulatorCagiCompressor>().HasMany(c => c.SimulatorMeasurements)
                .WithOptional()
                .WillCascadeOnDelete(false);
            modelBuilder.Entity<SystemCompressor>().HasMany(c => c.SimulatorMeasurements)
                .WithOptional()
                .WillCascadeOnDelete(false);


            // Output summaries cascade to their compressor or control summaries, and those in turn
            // to their data points.
            modelBuilder.Entity<BasicComparisonOutputSummary>().HasMany(o => o.Compressors)
                .WithRequired()
                .HasForeignKey(y => new { y.BasicComparisonId })
                .WillCascadeOnDelete();
            modelBuilder.Entity<BasicComparisonOutputCompressorSummary>().HasMany(s => s.DataPoints)
                .WithRequired()
                .HasForeignKey(y => new { y.BasicComparisonOutputCompressorSummaryId })
                .WillCascadeOnDelete();

            modelBuilder.Entity<ControlComparisonOutputSummary>().HasMany(o => o.Controls)
                .WithRequired()
                .HasForeignKey(y => new { y.ControlsComparisonId })
                .WillCascadeOnDelete();
            modelBuilder.Entity<ControlComparisonOutputControlSummary>().HasMany(s => s.DataPoints)
                .WithRequired()
                .HasForeignKey(y => new { y.ControlComparisonOutputControlSummaryId })
                .WillCascadeOnDelete();
            #endregion
        }
    }
}
