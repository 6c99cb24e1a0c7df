/*
 * Configures Entity Framework 6 migrations for BelranorDataContext and provides a seeding routine
 * that brings an existing database up to date. BelranorSeed first runs a long, ordered chain of
 * SQL scripts stored as resources. Some of these scripts run every time, and others run only when
 * the newest entry in __MigrationHistory is below a fixed threshold. It then upserts lookup tables
 * and runs seed scripts, saving between groups so that later steps see earlier rows. Finally it
 * moves serialized channel blobs out of the database into JSON files on disk. The static _status
 * field holds the label of the script in progress, so the failure telemetry can name the step that
 * threw.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Migrations;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using Autofac;
using Microsoft.ApplicationInsights;
using Newtonsoft.Json;
using Belranor.AirSuite.Core;
using Belranor.AirSuite.Core.AppDataFiles;
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Core.CalculatorModels;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Core.ReportingModels;
using Belranor.AirSuite.Core.SettingsModels;
using Belranor.AirSuite.Core.SimulatorModels;
using Belranor.AirSuite.Repository.Data;
using Belranor.AirSuite.Repository.Properties;

namespace Belranor.AirSuite.Repository.Migrations
{
    /// <summary>
    /// Derives from DbMigrationsConfiguration, so Entity Framework reads its migration settings
    /// from here. It also offers BelranorSeed as a public entry point for seeding the database.
    /// </summary>
    internal sealed class Configuration : DbMigrationsConfiguration<BelranorDataContext>
    {
        /// <summary>
        /// Label of the step currently running in CreateStoredProcedures and the ApplySchemaUpdates
        /// methods. It is static and is overwritten before each labelled script, so the catch block
        /// can attach the last label it reached to the failure telemetry.
        /// </summary>
        private static string _status;
        /// <summary>
        /// Backing field for the Telemetry property. It stays null until the first failure is
        /// reported.
        /// </summary>
        private static TelemetryClient _telemetry;

        /// <summary>
        /// initializer
        /// </summary>
        public Configuration()
        {
            // With automatic migrations off, schema changes come only from explicit migrations and
            // the SQL resource scripts that this class runs.
            AutomaticMigrationsEnabled = false;
            // A migration that would drop columns or tables is refused instead of being applied
            // silently.
            AutomaticMigrationDataLossAllowed = false;
        }
        /// <summary>
        /// The seed.
        /// </summary>
        /// <param name="context">
        /// The context.
        /// </param>
        public void BelranorSeed(BelranorDataContext context)
        {
            // The DataSource is the server part of the connection string. It is the only thing
            // checked to decide whether seeding runs at all.
            var con = context.Database.Connection;
            // Matching one fixed data source string, or any non-blank data source with the listed
            // host suffix on port 1433, returns before any step runs. For those servers the stored
            // procedures, the seed data and the file migration are all skipped.
            if (con.DataSource == "tcp:dbhost.example,1433" ||
                (!string.IsNullOrWhiteSpace(con.DataSource) &&  con.DataSource.EndsWith(".database.windows.net,1433")))
            {
                return;
            }
            // Schema and stored-procedure scripts must run before any seed step, because the seed
            // scripts and SeedChannel's procedure call depend on the objects these scripts create.
            CreateStoredProcedures(context);

            // Region rows are written by raw SQL, which takes effect at once. The SaveChanges that
            // follows flushes any pending tracked changes before the location script runs.
            SeedRegions(context);
            context.SaveChanges();
            // SeedLocations runs right after regions, and nothing is saved in between because both
            // run raw SQL directly.
            SeedLocations(context);
            // The calculator types added here stay pending in the change tracker until the
            // SaveChanges after SeedBelranorUserProfile.
            SeedCalculatorTypes(context);
            // Unit types must exist before units, because every unit row carries a UnitTypeId from
            // 1 to 7, which SeedUnitTypes inserts and saves itself.
            SeedUnitTypes(context);
            SeedUnits(context);

            // Runs the account seed script and then saves, which also commits the calculator types
            // still pending from SeedCalculatorTypes.
            SeedBelranorUserProfile(context);
            context.SaveChanges();

            // Customers are seeded before projects. The project step then adds channel rows
            // through a stored procedure, so its own writes do not depend on the save that
            // follows.
            SeedCustomers(context);
            SeedProjects(context); //creates base projects
            context.SaveChanges();

            // Utilities and sites each run a raw script and then save, keeping the tracker empty
            // before the next script.
            SeedUtilities(context);
            context.SaveChanges();

            SeedSites(context);
            context.SaveChanges();

            context.SaveChanges();
            // Manufacturers, compressor type info and simulator types each call SaveChanges inside
            // their own methods. The compressor seed script in between runs raw SQL directly.
            SeedManufacturers(context);
            // Control types and compressor types must exist before SeedCompressors runs its
            // script.
            SeedCompressorTypeInfo(context);
            SeedCompressors(context);
            SeedSimulatorTypeInfo(context);

            // Report types, templates and section configurations are upserted together. The
            // user-activity script follows them.
            SeedReports(context);
            SeedUserActivities(context);

            // Runs last, after every channel row that earlier steps may have created has been
            // committed. It converts those rows into files on disk.
            MigrateAuditDataFiles(context);
        }

        /// <summary>
        /// Upserts the 26 units listed below, keyed by Id, and saves them.
        /// </summary>
        private void SeedUnits(BelranorDataContext context)
        {
            // The skip needs exactly 29 rows. Any other count, higher or lower, reruns the upsert.
            // For example, a table with 26 rows matches each listed Id, copies Name and UnitTypeId
            // over the existing row, and changes nothing else.
            if (context.Units.Count() == 29)
            {
                return;
            }
            // AddOrUpdate keyed by Id inserts rows whose Id is absent and overwrites the values of
            // rows whose Id already exists. Rows not in this list are left alone.
            context.Units.AddOrUpdate(p => p.Id, new Core.SettingsModels.Unit[]
            {
                new Core.SettingsModels.Unit
                {
                    // UnitTypeId groups the units: 1 distance, 2 flow, 3 power, 4 temperature, 5
                    // volume, 6 pressure and 7 monetary, matching the Ids that SeedUnitTypes
                    // inserts.
                    Id = 1,
                    Name =  "Feet",
                    UnitTypeId = 1
                },
                new Core.SettingsModels.Unit
                {
                    Id = 2,
                    Name = "Meters",
                    UnitTypeId = 1
                },
                new Core.SettingsModels.Unit
                {
                    Id = 3,
                    Name = "ACFM",
                    UnitTypeId = 2
                },
                new Core.SettingsModels.Unit
                {
                    Id = 4,
                    Name = "SCFM",
                    UnitTypeId = 2
                },
                new Core.SettingsModels.Unit
                {
                    Id = 5,
                    Name = "M³/Hr",
                    UnitTypeId = 2
                },
                new Core.SettingsModels.Unit
                {
                    Id = 6,
                    Name = "M³/Min",
                    UnitTypeId = 2
                },
                new Core.SettingsModels.Unit
                {
                    Id = 7,
                    Name = "LPS",
                    UnitTypeId = 2
                },
                new Core.SettingsModels.Unit
                {
                    Id = 8,
                    Name = "LPM",
                    UnitTypeId = 2
                },
                new Core.SettingsModels.Unit
                {
                    Id = 9,
                    Name = "HP",
                    UnitTypeId = 3
                },
                new Core.SettingsModels.Unit
                {
                    Id = 10,
                    Name = "kW",
                    UnitTypeId = 3
                },
                new Core.SettingsModels.Unit
                {
                    Id = 11,
                    Name =  "°F",
                    UnitTypeId = 4
                },
                new Core.SettingsModels.Unit
                {
                    Id = 12,
                    Name = "°C",
                    UnitTypeId = 4
                },
                new Core.SettingsModels.Unit
                {
                    Id = 13,
                    Name =  "Gallons (US)",
                    UnitTypeId = 5
                },
                new Core.SettingsModels.Unit
                {
                    Id = 14,
                    Name = "Cubic Feet",
                    UnitTypeId = 5
                },
                new Core.SettingsModels.Unit
                {
                    Id = 15,
                    Name = "Liters",
                    UnitTypeId = 5
                },
                new Core.SettingsModels.Unit
                {
                    Id = 16,
                    Name = "M³",
                    UnitTypeId = 5
                },
                new Core.SettingsModels.Unit
                {
                    Id = 17,
                    Name =  "PSI",
                    UnitTypeId = 6
                },
                new Core.SettingsModels.Unit
                {
                    Id = 18,
                    Name = "Bar",
                    UnitTypeId = 6
                },
                new Core.SettingsModels.Unit
                {
                    Id = 19,
                    Name = "kPa",
                    UnitTypeId = 6
                },
                new Core.SettingsModels.Unit
                {
                    Id = 20,
                    Name =  "kg/m²",
                    UnitTypeId = 6
                },
                new Core.SettingsModels.Unit
                {
                    Id = 24,
                    Name = "$",
                    UnitTypeId = 7
                },
                new Core.SettingsModels.Unit
                {
                    Id = 25,
                    Name = "€",
                    UnitTypeId = 7
                },
                new Core.SettingsModels.Unit
                {
                    Id = 26,
                    Name = "£",
                    UnitTypeId = 7
                },
                new Core.SettingsModels.Unit
                {
                    Id = 27,
                    Name = "¥",
                    UnitTypeId = 7
                },
                new Core.SettingsModels.Unit
                {
                    Id = 28,
                    Name = "Inches H₂O",
                    UnitTypeId = 6
                }, 
                new Core.SettingsModels.Unit
                {
                    Id = 29,
                    Name = "Cm H₂O",
                    UnitTypeId = 6
                }
            });
            // Saved here so the units are committed even though the caller saves only later.
            context.SaveChanges();
        }

        /// <summary>
        /// Inserts or refreshes the seven unit categories that Unit.UnitTypeId refers to.
        /// </summary>
        private void SeedUnitTypes(BelranorDataContext context)
        {
            // The table is skipped only when it holds exactly the seven rows listed here. A table
            // with six or eight rows reruns the upsert.
            if (context.UnitTypes.Count() == 7)
            {
                return;
            }
            // Keyed by Id, so renaming an entry in this list updates the existing row rather than
            // adding a new one.
            context.UnitTypes.AddOrUpdate(p => p.Id, new UnitType[]
            {
                new UnitType
                {
                    Id = 1,
                    Name =  "Distance"
                },
                new UnitType
                {
                    Id = 2,
                    Name =  "Flow"
                },
                new UnitType
                {
                    Id = 3,
                    Name = "Power"
                },
                new UnitType
                {
                    Id = 4,
                    Name = "Temperature"
                },
                new UnitType
                {
                    Id = 5,
                    Name = "Volume"
                },
                new UnitType
                {
                    Id = 6,
                    Name = "Pressure"
                },
                new UnitType
                {
                    Id = 7,
                    Name = "Monetary"
                }
            });
            // Committed immediately, so the category rows exist before SeedUnits adds units that
            // point at them.
            context.SaveChanges();
        }
        /// <summary>
        /// Upserts the twelve calculator types by Id on every run. Because there is no skip check,
        /// the names in this list overwrite any edits made in the database.
        /// </summary>
        private void SeedCalculatorTypes(BelranorDataContext context)
        {
            // This method has no skip check and no SaveChanges of its own. Its rows are saved by
            // the SaveChanges call after SeedBelranorUserProfile.
            context.CalculatorTypes.AddOrUpdate(p => p.Id, new CalculatorType[]
            {
                new CalculatorType
                {
                    Id = 1,
                    Name =  "Scfm To Acfm"

                },
                new CalculatorType
                {
                    Id = 2,
                    Name =  "Acfm To Scfm"

                },
                new CalculatorType
                {
                    Id = 3,
                    Name =  "Standard/Normal Flow"
                },
                new CalculatorType
                {
                    Id = 4,
                    Name = "Actual/Ambient Flow"
                },
                new CalculatorType
                {
                    Id = 5,
                    Name = "Rated Power Correction for Altitude"
                },
                new CalculatorType
                {
                    Id = 6,
                    Name =  "Measured Power Correction for Altitude"
                },
                new CalculatorType
                {
                    Id = 7,
                    Name = "Storage Sizing Known Event Volume Cubic Feet"
                },
                new CalculatorType()
                {
                    Id = 8,
                    Name =  "Storage Sizing Known Flow Rate - CFM"
                },
                new CalculatorType()
                {
                    Id = 9,
                    Name = "Ambient Saturated Vapor Pressure"
                },
                new CalculatorType()
                {
                    Id = 10,
                    Name = "Ambient Atmospheric Pressure"
                },
                new CalculatorType()
                {
                    Id = 11,
                    Name = "Storage Sizing Known Volume of Event"
                },
                new CalculatorType()
                {
                    Id = 12,
                    Name = "Storage Sizing Known Event Flow Rate"
                },
            });
        }

        /// <summary>
        /// Runs the account seed script from resources directly against the database.
        /// </summary>
        private void SeedBelranorUserProfile(BelranorDataContext context)
        {
            // Resources holds the SQL text. ExecuteSqlCommand sends it as one batch, and change
            // tracking plays no part.
            var sql =  Resources.Seed_Account;
            context.Database.ExecuteSqlCommand(sql);
        }

        /// <summary>
        /// Runs the customer seed script from resources as one raw SQL batch.
        /// </summary>
        private void SeedCustomers(BelranorDataContext context)
        {
          
            var scripts = Resources.Seed_Customer;
            context.Database.ExecuteSqlCommand(scripts);
        }

        /// <summary>
        /// Runs the region seed script. The caller saves after it and before SeedLocations.
        /// </summary>
        private void SeedRegions(BelranorDataContext context)
        {
            var scripts = Resources.Seed_Regions;
            context.Database.ExecuteSqlCommand(scripts);
        }
        /// <summary>
        /// Runs the location seed script as one raw SQL batch.
        /// </summary>
        private void SeedLocations(BelranorDataContext context)
        {
            var scripts = Resources.Seed_Location;
            context.Database.ExecuteSqlCommand(scripts);
        }

        /// <summary>
        /// Seeds the base projects and twelve channel rows, but only into a database that has no
        /// projects yet.
        /// </summary>
        private void SeedProjects(BelranorDataContext context)
        {
            // If any project exists, none of the channel rows below are inserted either. So a
            // database that has projects but lacks these channels stays without them.
            if (context.Projects.Any())
            {
                //base projects are already in database
                return;
            }
          
            // The project script runs before the channel rows are saved.
            var scripts = Resources.Seed_Project;
            context.Database.ExecuteSqlCommand(scripts);

            // Each call passes a fixed Id and a resource byte array to the
            // SaveAuditDataFileChannel stored procedure, and the returned Guid is not used.
            // SeedChannel sends only Id and ChannelData to the procedure.
            SeedChannel(context, new AuditDataFileChannel
            {
                Id = Guid.Parse("B861E958-1A51-4A82-912F-06154E078676"),
                ChannelData = Resources.TierOne62_dat_1,
                DateCreated = DateTime.UtcNow
            });

            SeedChannel(context, new AuditDataFileChannel
            {
                Id = Guid.Parse("68E4BF74-9D28-4DCD-B0D4-0C331F9A3717"),
                ChannelData = Resources.TierOne62_dat_2,
                DateCreated = DateTime.UtcNow
            });

            SeedChannel(context, new AuditDataFileChannel
            {
                Id = Guid.Parse("2FE65A58-ED71-4750-A63F-204178885781"),
                ChannelData = Resources.TierOne62_dat_3,
                DateCreated = DateTime.UtcNow
            });

            SeedChannel(context, new AuditDataFileChannel
            {
                Id = Guid.Parse("E44BB9D7-0B44-4C7F-90FA-2138CC7E154B"),
                ChannelData = Resources.TierOne62_dat_4,
                DateCreated = DateTime.UtcNow
            });

            SeedChannel(context, new AuditDataFileChannel
            {
                Id = Guid.Parse("1B911EFA-BDD0-425E-9EF0-591582B8B91F"),
                ChannelData = Resources.TierOne62_dat_5,
                DateCreated = DateTime.UtcNow
            });

            SeedChannel(context, new AuditDataFileChannel
            {
                Id = Guid.Parse("875DBCF6-A5B0-461B-ADD3-6D4BE5363119"),
                ChannelData = Resources.TierOne62_dat_6,
                DateCreated = DateTime.UtcNow
            });

            SeedChannel(context, new AuditDataFileChannel
            {
                Id = Guid.Parse("EDAFC955-E50F-49BF-B6A4-7F208D7856CD"),
                ChannelData = Resources.TierOne63_dat_1,
                DateCreated = DateTime.UtcNow
            });

            SeedChannel(context, new AuditDataFileChannel
            {
                Id = Guid.Parse("783F214C-6DDE-4D2E-B269-89CE747F2885"),
                ChannelData = Resources.TierOne63_dat_2,
                DateCreated = DateTime.UtcNow
            });

            SeedChannel(context, new AuditDataFileChannel
            {
                Id = Guid.Parse("5AF7133C-F51B-4755-AE1C-9005C827E4F1"),
                ChannelData = Resources.TierOne63_dat_3,
                DateCreated = DateTime.UtcNow
            });

            SeedChannel(context, new AuditDataFileChannel
            {
                Id = Guid.Parse("C11AD44C-F9DB-4C9E-A7F0-94E0B22631AE"),
                ChannelData = Resources.TierOne63_dat_4,
                DateCreated = DateTime.UtcNow
            });

            SeedChannel(context, new AuditDataFileChannel
            {
                Id = Guid.Parse("22B3E664-AFAA-4484-9F57-B47F70CC348F"),
                ChannelData = Resources.TierOne63_dat_5,
                DateCreated = DateTime.UtcNow
            });

            SeedChannel(context, new AuditDataFileChannel
            {
                Id = Guid.Parse("CBCFD9BA-B583-4D29-A7EA-C74F96FC8A08"),
                ChannelData = Resources.TierOne63_dat_6,
                DateCreated = DateTime.UtcNow
            });


        }

        /// <summary>
        /// Runs the utilities seed script as one raw SQL batch.
        /// </summary>
        private void SeedUtilities(BelranorDataContext context)
        {
            var sql = Resources.Seed_Utilities;
            context.Database.ExecuteSqlCommand(sql);
        }

        /// <summary>
        /// Runs the user-activity seed script. It is the last seed step before audit data files are
        /// migrated.
        /// </summary>
        private void SeedUserActivities(BelranorDataContext context)
        {
            var sql = Resources.Seed_UserActivities;
            context.Database.ExecuteSqlCommand(sql);
        }

        /// <summary>
        /// Runs the site seed script. The caller saves after it.
        /// </summary>
        private void SeedSites(BelranorDataContext context)
        {
            var sql = Resources.Seed_Site;
            context.Database.ExecuteSqlCommand(sql);
        }
      
        /// <summary>
        /// Upserts the manufacturer list and saves it.
        /// </summary>
        private void SeedManufacturers(BelranorDataContext context)
        {
            // Matched by Name instead of Id, because no Ids are given here. A renamed entry is
            // therefore inserted as a new row, and the old name stays in the table.
            context.Manufacturers.AddOrUpdate(m => new { m.Name }, new[]
            {
                new Core.LibraryModels.Manufacturer
                {
                    Name = "Belranor"
                },

                new Core.LibraryModels.Manufacturer
                {
                    Name = "Ingersoll Rand"
                },
                new Core.LibraryModels.Manufacturer
                {
                    Name = "Atlas Copco"
                },
                new Core.LibraryModels.Manufacturer
                {
                    Name = "Gardner Denver"
                },
                new Core.LibraryModels.Manufacturer
                {
                    Name = "Quincy"
                },
                new Core.LibraryModels.Manufacturer
                {
                    Name = "Comp Air/Leroi"
                },
                new Core.LibraryModels.Manufacturer
                {
                    Name = "Kaeser"
                },
                new Core.LibraryModels.Manufacturer
                {
                    Name = "Joy/Cooper"
                },
                new Core.LibraryModels.Manufacturer
                {
                    Name = "Elliot"
                },
                new Core.LibraryModels.Manufacturer
                {
                    Name = "Quincy NW"
                },
                new Core.LibraryModels.Manufacturer
                {
                    Name = "Kobelco"
                },
                new Core.LibraryModels.Manufacturer
                {
                    Name = "Palatek"
                },
                new Core.LibraryModels.Manufacturer
                {
                    Name = "Bogue"
                },
                new Core.LibraryModels.Manufacturer
                {
                    Name = "Chicago Pheumatic"
                },
                new Core.LibraryModels.Manufacturer
                {
                    Name = "Worthington"
                },
                new Core.LibraryModels.Manufacturer
                {
                    Name = "Champion"
                }
            });
            context.SaveChanges();
        }

        /// <summary>
        /// Upserts the three simulator types by Id and saves them on every run.
        /// </summary>
        private void SeedSimulatorTypeInfo(BelranorDataContext context)
        {
            // The Ids 1, 2 and 3 here are fixed, so the upsert can match rows that already exist.
            context.SimulatorTypes.AddOrUpdate(p => p.Id,  new SimulatorType[]
            {
                new SimulatorType
                {
                    Id = 1,
                    Name = "Control Comparison"
                },
                new SimulatorType
                {
                    Id = 2,
                    Name =  "Basic Comparison"
                },
                new SimulatorType
                {
                    Id = 3,
                    Name = "System Comparison"
                }
            });
            context.SaveChanges();
        }

        /// <summary>
        /// Builds the compressor control types, saves them, and then upserts compressor types whose
        /// ControlTypes collections refer to those control types.
        /// </summary>
        private void SeedCompressorTypeInfo(BelranorDataContext context)
        {
            // Each control type sets three flags. IsLoadUnloadOrStep is true only for Ids 2, 8 and
            // 9, IsVariableSpeedDrive only for Ids 3 and 6, and IsOnOff only for Id 7. The
            // remaining five types have all flags false.
            var inletModulationWithBlowDown = new  Core.LibraryModels.CompressorControlType
            {
                Id = 1,
                Name = "Inlet Modulation With Blow Down",
                IsLoadUnloadOrStep = false,
                IsVariableSpeedDrive = false,
                IsOnOff = false
            };

            

            // These instances are kept in local variables so the same objects can be reused in the
            // compressor types' ControlTypes lists below.
            var loadUnload = new CompressorControlType
            {
                Id = 2,
                Name = "Load/Unload",
                IsLoadUnloadOrStep = true,
                IsVariableSpeedDrive = false,
                IsOnOff = false
            };

            var variableSpeedDrive = new CompressorControlType
            {
                Id = 3,
                Name = "Variable Speed Drive",
                IsLoadUnloadOrStep = false,
                IsVariableSpeedDrive = true,
                IsOnOff = false
            };

            var variableDisplacement = new CompressorControlType
            {
                Id = 4,
                Name = "Variable Displacement",
                IsLoadUnloadOrStep = false,
                IsVariableSpeedDrive = false,
                IsOnOff = false
            };

            var inletModulationNoBlowDown = new CompressorControlType
            {
                Id = 5,
                Name = "Inlet Modulation No Blow Down",
                IsLoadUnloadOrStep = false,
                IsVariableSpeedDrive = false,
                IsOnOff = false
            };

            var variableSpeedVarialeDisplacement = new CompressorControlType
            {
                Id = 6,
                Name =
                    "Variable Speed With Var. Displacement",
                IsLoadUnloadOrStep = false,
                IsVariableSpeedDrive = true,
                IsOnOff = false
            };

            var onOff = new CompressorControlType
            {
                Id = 7,
                Name =  "On/Off",
                IsLoadUnloadOrStep = false,
                IsVariableSpeedDrive = false,
                IsOnOff = true
            };

            var threeStep = new CompressorControlType
            {
                Id = 8,
                Name =  "Three Step",
                IsLoadUnloadOrStep = true,
                IsVariableSpeedDrive = false,
                IsOnOff = false
            };

            var fiveStep = new CompressorControlType
            {
                Id = 9,
                Name =  "Five Step",
                IsLoadUnloadOrStep = true,
                IsVariableSpeedDrive = false,
                IsOnOff = false
            };

            var inletThrottling = new CompressorControlType
            {
                Id = 10,
                Name =  "Inlet Throttling/IGV With Blow Off",
                IsLoadUnloadOrStep = false,
                IsVariableSpeedDrive = false,
                IsOnOff = false
            };

            var inletThrottlingUnload = new CompressorControlType
            {
                Id = 11,
                Name =  "Inlet Throttling/IGV With Unload",
                IsLoadUnloadOrStep = false,
                IsVariableSpeedDrive = false,
                IsOnOff = false
            };

            // Matched by Name even though each control type has an Id. A control type whose name
            // changes is added as a new row instead of updating the old one.
            context.ControlTypes.AddOrUpdate(t => t.Name, new[]
            {
                inletModulationWithBlowDown,
                inletModulationNoBlowDown,
                loadUnload,
                variableSpeedDrive,
                variableDisplacement, 
                variableSpeedVarialeDisplacement,
                onOff,
                threeStep,
                fiveStep,
                inletThrottling,
                inletThrottlingUnload

            });
            // Saved before the compressor types so that the control type rows exist in the
            // database when the compressor types are linked to them.
            context.SaveChanges();



            //COMPRESSOR TYPES
            context.CompressorTypes.AddOrUpdate(t => t.Name, new CompressorType[]
            {
                new CompressorType
                {
                    // Each compressor type lists the control types it allows. For example, Id 6 is
                    // the only type with IsCentrifugal true and takes only the two
                    // inlet-throttling controls, while Ids 3 and 4 are reciprocating and take the
                    // step controls.
                    Id = 1,
                    Name = "Single Stage Lubricated Rotary Screw",
                    IsCentrifugal = false,
                    IsReciprocating = false,
                    ControlTypes =
                    {
                        variableSpeedDrive,
                        variableSpeedVarialeDisplacement,
                        variableDisplacement,
                        loadUnload,
                        onOff, 
                        inletModulationWithBlowDown,
                        inletModulationNoBlowDown
                    }
                },
                new CompressorType
                {
                    Id = 2,
                    Name = "Two Stage Lubricated Rotary Screw",
                    IsCentrifugal = false,
                    IsReciprocating = false,
                    ControlTypes =
                    {
                        variableSpeedDrive,
                        variableSpeedVarialeDisplacement,
                        variableDisplacement,
                        loadUnload,
                        inletModulationWithBlowDown,
                        inletModulationNoBlowDown
                    }
                },
                new CompressorType
                {
                    Id = 3,
                    Name = "Lubricated Reciprocating",
                    IsCentrifugal = false,
                    IsReciprocating = true,
                    ControlTypes =
                    {
                        loadUnload,
                        fiveStep,
                        threeStep,
                        onOff
                    }
                },
                new CompressorType
                {
                    Id = 4,
                    Name = "Oil Free Reciprocating",
                    IsCentrifugal = false,
                    IsReciprocating = true,
                    ControlTypes =
                    {
                        loadUnload,
                        fiveStep,
                        threeStep,
                        onOff
                    }
                },
                new CompressorType
                {
                    Id = 5,
                    Name = "Oil Free Rotary Screw",
                    IsCentrifugal = false,
                    IsReciprocating = false,
                    ControlTypes =
                    {
                        loadUnload,
                        variableSpeedDrive
                    }
                },

                new CompressorType
                {
                    Id = 6,
                    Name =  "Centrifugal",
                    IsCentrifugal = true,
                    IsReciprocating = false,
                    ControlTypes =
                    {
                        inletThrottling,
                        inletThrottlingUnload
                    }
                },

                new CompressorType
                {
                    Id = 7,
                    Name =  "Lubricated Rotary Vane",
                    IsCentrifugal = false,
                    IsReciprocating = false,
                    ControlTypes =
                    {
                        variableSpeedDrive,
                        loadUnload,
                        onOff, 
                        inletModulationWithBlowDown,
                        inletModulationNoBlowDown
                    }
                },

                new CompressorType
                {
                    Id = 8,
                    Name =  "Other Compressor Type",
                    IsCentrifugal = false,
                    IsReciprocating = false,
                    ControlTypes =
                    {
                        variableSpeedDrive,
                        variableDisplacement,
                        loadUnload,
                        onOff,
                        inletModulationWithBlowDown,
                        inletModulationNoBlowDown
                    }
                },
            });
            // Commits the compressor types and their links to control types before SeedCompressors
            // runs its script.
            context.SaveChanges();
        }

        /// <summary>
        /// Runs the compressor seed script. It needs the compressor and control types saved by the
        /// previous step.
        /// </summary>
        private void SeedCompressors(BelranorDataContext context)
        {
            var sql = Resources.Seed_Compressors;
            context.Database.ExecuteSqlCommand(sql);
        }

        /// <summary>
        /// Upserts the report types on every run. The templates and section configurations follow
        /// unless they are already complete.
        /// </summary>
        private void SeedReports(BelranorDataContext context)
        {
            // The six report types are keyed by Id. Templates below refer to them through
            // ReportTypeId values 1, 2, 3 and 5.
            context.ReportTypes.AddOrUpdate(r => r.Id, new[]
            {
                new ReportType
                {
                    Id = 1,
                    Name = "Main Report"
                },               
                new ReportType
                {
                    Id = 2,
                    Name = "Simulations"
                },     
                new ReportType
                {
                    Id = 3,
                    Name = "Standard Graphs"
                },

                new ReportType
                {
                    Id = 4,
                    Name = "Custom Graphs"
                },               
                new ReportType
                {
                    Id = 5,
                    Name = "Calculations"
                },
                new ReportType
                {
                    Id = 6,
                    Name = "Other Reports"
                }
            });
            // Saved before the skip check so that report types are always refreshed, even when
            // templates are skipped.
            context.SaveChanges();

            // The counts equal the rows listed below: 18 templates and 22 section configurations.
            // When both counts match and the graph template exists, nothing more is written.
            if (context.ReportTemplates.Count() == 18 && context.ReportSectionConfigs.Count() == 22 &&
                context.ReportTemplates.Any(x => x.Name == "System Summary Graph"))
            {
                //already exists in anything.
                return;
            }
            // Templates are upserted before the section configurations that refer to them through
            // ReportTemplateId, and each template batch is saved before its configurations.
            context.ReportTemplates.AddOrUpdate(t => t.Id, new[]
            {
                new ReportTemplate
                {
                    // Ids are not in sequence: 23 and 24 sit next to 2 and 5. Each Id must stay
                    // the same, because the configurations below point at these exact values.
                    Id = 23,
                    Name = "Cover Page",
                    ReportTypeId = 1,
                    ToolTypesId = 1
                },
                new ReportTemplate
                {
                    Id = 24,
                    Name = "One Page Audit Report",
                    ReportTypeId = 1,
                    ToolTypesId = 1
                },
                new ReportTemplate
                {
                    Id = 2,
                    Name = "Basic Report",
                    ReportTypeId = 1,
                    ToolTypesId = 1
                },
                 new ReportTemplate
                {
                    Id = 5,
                    Name = "Tables Only",
                    ReportTypeId = 1,
                    ToolTypesId = 1
                }
            });
            // Commits the main-report templates before the section configurations that refer to
            // them.
            context.SaveChanges();
            // Template 5 receives four table sections, numbered 18 to 21, while templates 23, 24
            // and 2 each get one section.
            context.ReportSectionConfigs.AddOrUpdate(r => r.Id, new[]
            {
                new ReportSectionConfiguration
                {
                    Id = 23,
                    Name = "Cover Page",
                    ReportTemplateId = 23
                },
                 new ReportSectionConfiguration
                {
                    Id = 24,
                    Name = "One Page Audit Report",
                    ReportTemplateId = 24
                },
                new ReportSectionConfiguration
                {
                    Id = 1,
                    Name = "Basic Report",
                    ReportTemplateId = 2
                },
                new ReportSectionConfiguration
                {
                    Id = 18,
                    Name = "Project Details Table",
                    ReportTemplateId = 5
                },
                 new ReportSectionConfiguration
                {
                    Id = 19,
                    Name = "Audit System Summary Table",
                    ReportTemplateId = 5
                },
                 new ReportSectionConfiguration
                {
                    Id = 20,
                    Name = "Compressor Performance Summary Table",
                    ReportTemplateId = 5
                },
                 new ReportSectionConfiguration
                {
                    Id = 21,
                    Name = "Compressor Performance Details Table",
                    ReportTemplateId = 5
                }
            });
            // Commits the first group of section configurations.
            context.SaveChanges();
            // Templates with ReportTypeId 2 are the simulation reports. ToolTypesId varies between
            // 1 and 2 within this group.
            context.ReportTemplates.AddOrUpdate(t => t.Id, new[]
            {
                new ReportTemplate
                {
                    Id = 9,
                    Name = "Controls Comparison",
                    ReportTypeId = 2,
                    ToolTypesId = 1
                },
                new ReportTemplate
                {
                    Id = 10,
                    Name = "Basic (CAGI DATA) Comparison",
                    ReportTypeId = 2,
                    ToolTypesId = 1
                },
                new ReportTemplate
                {
                    Id = 11,
                    Name = "Individual System Summary",
                    ReportTypeId = 2,
                    ToolTypesId = 2
                },
                 new ReportTemplate
                {
                    Id = 13,
                    Name = "System Range Report",
                    ReportTypeId = 2,
                    ToolTypesId = 2
                },
                
                new ReportTemplate
                {
                     Id = 25,
                     Name = "System Comparison One Page Report",
                     ReportTypeId = 2,
                     ToolTypesId = 2
                }
            });
            // Saves the simulation templates before their section configurations are queued.
            context.SaveChanges();
            // Template 11 gets two sections, Ids 7 and 26. These configurations stay pending until
            // the SaveChanges after the calculator template.
            context.ReportSectionConfigs.AddOrUpdate(t => t.Id, new[]
            {
                new ReportSectionConfiguration
                {
                    Id = 5,
                    Name = "Controls Comparison",
                    ReportTemplateId = 9
                },
                new ReportSectionConfiguration
                {
                    Id = 6,
                    Name = "Basic (CAGI DATA) Comparison",
                    ReportTemplateId = 10
                },
                new ReportSectionConfiguration
                {
                    Id = 7,
                    Name = "Individual System Summary",
                    ReportTemplateId = 11
                },
                 new ReportSectionConfiguration
                {
                    Id = 26,
                    Name = "Individual Base System Summary",
                     ReportTemplateId =  11
                },
                 new ReportSectionConfiguration
                {
                    Id = 9,
                    Name = "System Range Report",
                    ReportTemplateId = 13
                },
                new ReportSectionConfiguration
                {
                    Id = 25,
                    Name =  "System Comparison One Page Report",
                    ReportTemplateId = 25
                }
            });

            // The calculator template is queued together with the pending simulation sections. One
            // SaveChanges then commits both.
            context.ReportTemplates.AddOrUpdate(t => t.Id, new[]
            {
                new ReportTemplate
                {
                    Id = 14,
                    Name = "Calculator Output Report",
                    ReportTypeId = 5,
                    ToolTypesId = 1
                }
            });
            // Commits the simulation sections and calculator template 14.
            context.SaveChanges();
            // Section 22 stays pending until the SaveChanges after the graph templates.
            context.ReportSectionConfigs.AddOrUpdate(t => t.Id, new[]
            {
                new ReportSectionConfiguration
                {
                    Id = 22,
                    Name = "Calculator Output",
                    ReportTemplateId  = 14
                }
            });


            // Graph templates 15 to 22 use ReportTypeId 3. Template 15 is the name that the skip
            // check above looks for.
            context.ReportTemplates.AddOrUpdate(t => t.Id, new[]
            {
                new ReportTemplate
                {
                    Id = 15,
                    Name = "System Summary Graph",
                    ReportTypeId = 3,
                    ToolTypesId = 1
                },

                new ReportTemplate
                {
                    Id = 16,
                    Name = "Compressor Summaries Graph",
                    ReportTypeId = 3,
                    ToolTypesId = 1
                },
                new ReportTemplate
                {
                    Id = 17,
                    Name = "Flow Distribution Graph",
                    ReportTypeId = 3,
                    ToolTypesId = 2
                },
                 new ReportTemplate
                {
                    Id = 18,
                    Name = "Flow Summary Graph",
                    ReportTypeId = 3,
                    ToolTypesId = 2
                },
                 new ReportTemplate
                {
                    Id = 19,
                    Name = "Power Summary Graph",
                    ReportTypeId = 3,
                    ToolTypesId = 2
                },
                    new ReportTemplate
                {
                    Id = 20,
                    Name =  "Pressure Distribution Graph",
                    ReportTypeId = 3,
                    ToolTypesId = 2
                },
                 new ReportTemplate
                 {
                    Id = 21,
                    Name = "Pressure Summary Graph",
                    ReportTypeId = 3,
                    ToolTypesId = 2
                }, 
                new ReportTemplate
                {
                    Id = 22,
                    Name = "Daily System Summary Graph",
                    ReportTypeId = 3,
                    ToolTypesId = 2
                }
            });
            // Commits section 22 and the graph templates.
            context.SaveChanges();
            // There is one section per graph template, in Ids 10 to 17 for templates 15 to 22.
            context.ReportSectionConfigs.AddOrUpdate(t => t.Id, new[]
            {
                new ReportSectionConfiguration
                {
                    Id = 10,
                    Name = "System Summary Graph",
                    ReportTemplateId = 15
                },
                 new ReportSectionConfiguration
                {
                    Id = 11,
                    Name = "Compressor Summaries Graph",
                    ReportTemplateId = 16
                },
                 new ReportSectionConfiguration
                {
                    Id = 12,
                    Name = "Flow Distribution Graph",
                    ReportTemplateId = 17
                },
                new ReportSectionConfiguration
                {
                    Id = 13,
                    Name = "Flow Summary Graph",
                    ReportTemplateId = 18
                },
                new ReportSectionConfiguration
                {
                    Id = 14,
                    Name = "Power Summary Graph",
                    ReportTemplateId = 19
                },
                new ReportSectionConfiguration
                {
                    Id = 15,
                    Name = "Pressure Distribution Graph",
                    ReportTemplateId = 20
                },
                new ReportSectionConfiguration
                {
                    Id = 16,
                    Name = "Pressure Summary Graph",
                    ReportTemplateId = 21
                },
                new ReportSectionConfiguration
                {
                    Id = 17,
                    Name = "Daily System Summary Graph",
                    ReportTemplateId = 22
                }
            });
            // Final save, which makes the full set match the counts the skip check expects on the
            // next run.
            context.SaveChanges();
        }

        /// <summary>
        /// Runs every schema and stored-procedure script in a fixed order. Scripts that change data
        /// or structure are gated by the newest migration id found, and any failure is reported to
        /// telemetry and then rethrown.
        /// </summary>
        private void CreateStoredProcedures(BelranorDataContext context)
        {
            // Stays -1 until the history table has been read. Telemetry for a failure at the very
            // first steps therefore reports -1.
            decimal migrationId = -1;
            try
            {
                // Each _status assignment marks the step in progress. Steps with no assignment of
                // their own are reported under the previous label if they fail.
                _status = "Opening Connection";
                // When the caller opens the connection itself, Entity Framework 6 leaves it open,
                // so every script below reuses this one connection.
                context.Database.Connection.Open();


                // The initial script runs before the history table is read, so it must cope with
                // databases at any stage.
                _status = "_2018_02_06_initial";
                context.Database.ExecuteSqlCommand(Resources._2018_02_06_initial);


                // Takes the highest MigrationId by string order and keeps its first 15 characters.
                // An empty history table makes First throw, and an id shorter than 15 characters
                // makes Substring throw. Both cases go to the catch block.
                var lastMigrationCompleted = context.Database.SqlQuery<string>(
                    "select top 1 MigrationId from dbo.__MigrationHistory order by MigrationId desc")
                    .First().Substring(0, 15);

                // For example, an id beginning with 201807031320042 parses to the decimal
                // 201807031320042. A decimal is used because 15 digits exceed the range of an int.
                // Every threshold below compares against this one value.
                migrationId = decimal.Parse(lastMigrationCompleted);

                //Create/Update Stored Procedures  -->> ALL OF THESE MUST ONLY INCLUDE IF STATEMENTS WITH "NOT EXISTS" OR "EXISTS"
                _status = "From_0_18_0_12";
                // These first scripts run on every pass, regardless of migrationId.
                context.Database.ExecuteSqlCommand(Resources.From_0_18_0_12);

                _status = "_2018_02_07_userProfileFixPart1";
                context.Database.ExecuteSqlCommand(Resources._2018_02_07_userProfileFixPart1);

                _status = "_2018_02_07_userProfileFixPart2";
                context.Database.ExecuteSqlCommand(Resources._2018_02_07_userProfileFixPart2);

                _status = "_201802072354125_userProfileFixPart3";
                context.Database.ExecuteSqlCommand(Resources._201802072354125_userProfileFixPart3);

                // A database whose newest migration is 201802072354125 or later skips Part4. An
                // older database runs it.
                if (migrationId < 201802072354125)
                {
                    _status = "_201802072354125_userProfileFixPart4";
                    context.Database.ExecuteSqlCommand(Resources._201802072354125_userProfileFixPart4);
                }

                _status = "_201803021854456_SimulatorSchemaUpdates";
                context.Database.ExecuteSqlCommand(Resources._201803021854456_SimulatorSchemaUpdates);

                _status = "_201803091456301_IgnoredFiles";
                context.Database.ExecuteSqlCommand(Resources._201803091456301_IgnoredFiles);

                _status = "_201803091736290_AddRunningAveragePressure";
                context.Database.ExecuteSqlCommand(Resources._201803091736290_AddRunningAveragePressure);

                _status = "_201804191320363_systemComparisons";
                context.Database.ExecuteSqlCommand(Resources._201804191320363_systemComparisons);

                _status = "_201806142009322_simulatorRefactoring";
                context.Database.ExecuteSqlCommand(Resources._201806142009322_simulatorRefactoring);

                _status = "_201806181502232_simplifySpecs";
                context.Database.ExecuteSqlCommand(Resources._201806181502232_simplifySpecs);

                // These three scripts have no _status label of their own, so a failure in them is
                // reported as the simplifySpecs step.
                context.Database.ExecuteSqlCommand(Resources.DeleteStoredProcedures);
                context.Database.ExecuteSqlCommand(Resources.DeleteSystemCompressor);
                context.Database.ExecuteSqlCommand(Resources.UpdateCompressorMeasurementIndex);

                _status = "_201806201855276_systemRangeReport";
                context.Database.ExecuteSqlCommand(Resources._201806201855276_systemRangeReport);

                // Runs on every pass without a label of its own.
                context.Database.ExecuteSqlCommand(Resources._201807031320042_removeCentrifugeSpecs);
                // Each gate stands on its own. A database at, say, 201806150000000 skips this
                // block but still runs the next one, which is gated at 201806181502232.
                if (migrationId < 201806142009322)
                {
                    _status = "DeleteBasicCompressor";
                    context.Database.ExecuteSqlCommand(Resources.DeleteBasicCompressor);
                    context.Database.ExecuteSqlCommand(Resources.SaveBasicCompressorSpecs);
                    context.Database.ExecuteSqlCommand(Resources.SaveSimulatorBasicComparison);
                    context.Database.ExecuteSqlCommand(Resources.SaveSimulatorBasicComparisonCompressor);
                    context.Database.ExecuteSqlCommand(Resources.SaveSimulatorControlComparison);
                    context.Database.ExecuteSqlCommand(Resources.SaveSimulatorControl);
                }

                // The drop script runs before the create script, so that an older version of
                // SaveSimulatorBasicComparisonCompressor is replaced rather than colliding with
                // the new one.
                if (migrationId < 201806181502232)
                {
                    _status = "DropSaveSimulatorBasicComparisonCompressor";
                    context.Database.ExecuteSqlCommand(Resources.DropSaveSimulatorBasicComparisonCompressor);
                    context.Database.ExecuteSqlCommand(Resources.SaveSimulatorBasicComparisonCompressor);
                }

                // Runs only for databases whose newest migration is earlier than 201807031320042.
                if (migrationId < 201807031320042)
                {
                    _status = "DeleteProject";
                    //delete all projects so that we can add a required field for average power.
                    context.Database.ExecuteSqlCommand(Resources.DeleteProject);
                    context.Database.ExecuteSqlCommand(Resources.DeleteCustomer);
                }

                _status = "_201807050305168_removeLibraryCentrifuge";
                context.Database.ExecuteSqlCommand(Resources._201807050305168_removeLibraryCentrifuge);

                // This block runs part 1 of the audit refactor, then the channel procedures, then
                // part 2, followed by the procedures that depend on the new audit structure. The
                // order follows those dependencies.
                if (migrationId < 201807061347517)
                {
                    _status = "_201807111738241_refactoredAuditsPart1";
                    context.Database.ExecuteSqlCommand(Resources._201807111738241_refactoredAuditsPart1);
                        _status = "SaveAuditDataFileChannel";
                    context.Database.ExecuteSqlCommand(Resources.SaveAuditDataFileChannel);
                     _status = "SaveAuditDataFileChannelHeader";
                    context.Database.ExecuteSqlCommand(Resources.SaveAuditDataFileChannelHeader);

                    _status = "_201807111738241_refactoredAuditsPart2";
                    context.Database.ExecuteSqlCommand(Resources._201807111738241_refactoredAuditsPart2);

                    _status = "DeleteLibraryCompressor";
                    context.Database.ExecuteSqlCommand(Resources.DeleteLibraryCompressor);
                    _status = "SaveLogAirPath";
                    context.Database.ExecuteSqlCommand(Resources.SaveLogAirPath);
                    _status = "DeleteCustomerContact";
                    context.Database.ExecuteSqlCommand(Resources.DeleteCustomerContact);
                    _status = "DeleteAuditCompressor";
                    context.Database.ExecuteSqlCommand(Resources.DeleteAuditCompressor);
                    _status = "DeleteAuditDataFile";
                    context.Database.ExecuteSqlCommand(Resources.DeleteAuditDataFile);
                    _status = "SaveAudit";
                    context.Database.ExecuteSqlCommand(Resources.SaveAudit);
                    _status = "SaveAuditShift";
                    context.Database.ExecuteSqlCommand(Resources.SaveAuditShift);
                    _status = "SaveAuditShiftSet";
                    context.Database.ExecuteSqlCommand(Resources.SaveAuditShiftSet);

                    _status = "SaveAuditSite";
                    context.Database.ExecuteSqlCommand(Resources.SaveAuditSite);

                    _status = "SaveAuditUtility";
                    context.Database.ExecuteSqlCommand(Resources.SaveAuditUtility);

                    _status = "DeleteControlsComparison";
                    context.Database.ExecuteSqlCommand(Resources.DeleteControlsComparison);

                    _status = "DeleteBasicComparison";
                    context.Database.ExecuteSqlCommand(Resources.DeleteBasicComparison);

                    _status = "DeleteSystemComparison";
                    context.Database.ExecuteSqlCommand(Resources.DeleteSystemComparison);

                    _status = "DeleteSimulatorSystem";
                    context.Database.ExecuteSqlCommand(Resources.DeleteSimulatorSystem);

                    _status = "DeleteSystemShift";
                    context.Database.ExecuteSqlCommand(Resources.DeleteSystemShift);
                    _status = "DeleteSimulatorCompressorMeasurement";
                    context.Database.ExecuteSqlCommand(Resources.DeleteSimulatorCompressorMeasurement);
                    _status = "DeleteControlsComparisonControl";
                    context.Database.ExecuteSqlCommand(Resources.DeleteControlsComparisonControl);
                }
                //end of add migration

                _status = "_201807141903452_consolidateAccountProfilePart1";
                // Part1 runs before the main consolidate script. Both run on every pass.
                context.Database.ExecuteSqlCommand(Resources._201807141903452_consolidateAccountProfilePart1);

                _status = "_201807141903452_consolidateAccountProfile";
                context.Database.ExecuteSqlCommand(Resources._201807141903452_consolidateAccountProfile);


                // Every update method receives the same migrationId, read once above, so scripts
                // run earlier in this method do not change which later blocks run. The calls go in
                // ascending order of their thresholds.
                ApplySchemaUpdates_1_1_3(context, migrationId);
                ApplySchemaUpdates_1_1_4(context, migrationId);
                ApplySchemaUpdates_1_1_5(context, migrationId);
                ApplySchemaUpdates_1_1_8(context, migrationId);
                ApplySchemaUpdates_1_1_9(context, migrationId);
                ApplySchemaUpdates_1_2_0(context, migrationId);
                ApplySchemaUpdates_1_3_0(context, migrationId);
                ApplySchemaUpdates_1_3_1(context, migrationId);
            }
            catch (Exception e)
            {
                // The event name carries the failing step's label. The migrationId is formatted
                // with the invariant culture, so the text is the same on every machine.
                Telemetry.TrackEvent("Migration failed: " + _status, new Dictionary<string, string>
                {
                    {"migrationId", migrationId.ToString(CultureInfo.InvariantCulture) }
                });
                // The exception is tracked with both the migrationId and the _status label as
                // properties.
                Telemetry.TrackException(e, new Dictionary<string, string>
                {
                    { "migrationId", migrationId.ToString(CultureInfo.InvariantCulture) },
                    { "_status", _status}
                });
                // The inner exception is tracked separately, because SQL errors raised through
                // Entity Framework often carry the server message there.
                if (e.InnerException != null)
                {
                    Telemetry.TrackException(e.InnerException, new Dictionary<string, string>
                    {
                        { "migrationId", migrationId.ToString(CultureInfo.InvariantCulture) },
                        { "_status", _status}
                    });
                }

                // A bare throw rethrows the original exception with its stack trace intact, so the
                // caller still sees the failure.
                throw;
            }
        }

        /// <summary>
        /// Applies the project repository refactor and recreates the related procedures and types,
        /// but only for databases older than 202003171900420.
        /// </summary>
        private void ApplySchemaUpdates_1_3_1(BelranorDataContext context, decimal migrationId)
        {
            // None of the scripts in this method set _status. A failure here is reported under the
            // last label set in ApplySchemaUpdates_1_2_0 or earlier.
            if (migrationId < 202003171900420)
            {
                // The refactor script runs first, then the procedure drops. The type definitions
                // come before the Save procedures that use them.
                context.Database.ExecuteSqlCommand(Resources._202003171900420_projectRepositoryRefactor);
                context.Database.ExecuteSqlCommand(Resources.DropProcedures_1_3_1);
                context.Database.ExecuteSqlCommand(Resources.ContactType);
                context.Database.ExecuteSqlCommand(Resources.SaveContacts);
                context.Database.ExecuteSqlCommand(Resources.LinkedCustomerType);
                context.Database.ExecuteSqlCommand(Resources.SaveLinkedCustomers);

                context.Database.ExecuteSqlCommand(Resources.GetCustomerHeaders);
                context.Database.ExecuteSqlCommand(Resources.GetCustomerLibraryDetails);
                context.Database.ExecuteSqlCommand(Resources.GetProjectListDetails);
                context.Database.ExecuteSqlCommand(Resources.ProjectContactType);
                context.Database.ExecuteSqlCommand(Resources.SaveProjectContacts);

                context.Database.ExecuteSqlCommand(Resources.SaveAuditShifts);
                context.Database.ExecuteSqlCommand(Resources.SaveAuditCompressors);
                context.Database.ExecuteSqlCommand(Resources.SaveAuditCompressorSpecs);
                context.Database.ExecuteSqlCommand(Resources.SaveAuditDataFiles);
                context.Database.ExecuteSqlCommand(Resources.SaveProject);
                context.Database.ExecuteSqlCommand(Resources.SaveProjectCustomer);

                context.Database.ExecuteSqlCommand(Resources.GetProjectTypeSummary);
            }
        }

        /// <summary>
        /// Runs two scripts on every pass, then a large drop-and-recreate batch for databases older
        /// than 202001301557586.
        /// </summary>
        private void ApplySchemaUpdates_1_3_0(BelranorDataContext context, decimal migrationId)
        {
            // These two scripts run whatever the migrationId, so they must cope with being applied
            // again.
            context.Database.ExecuteSqlCommand(Resources.DropProcedures_1_2_4_2);
            context.Database.ExecuteSqlCommand(Resources.SyncCompressorSpecs_1_2_4_2);

            // For example, a database at 202001301557586 or later skips this whole block. The
            // unconditional pair above still runs.
            if (migrationId < 202001301557586)
            {
                context.Database.ExecuteSqlCommand(Resources.DropProcedures_1_3_0); //drop all to recreate.
                context.Database.ExecuteSqlCommand(Resources._202001301557586_projectSharingAndGenericFiles);
                context.Database.ExecuteSqlCommand(Resources.DataFileChannelHeaderType);
                context.Database.ExecuteSqlCommand(Resources.AuditDataFileType);
                context.Database.ExecuteSqlCommand(Resources.AuditShiftType);
                context.Database.ExecuteSqlCommand(Resources.SyncAuditShifts);
                context.Database.ExecuteSqlCommand(Resources.SyncAuditSite);
                context.Database.ExecuteSqlCommand(Resources.SyncAuditUtility);
                context.Database.ExecuteSqlCommand(Resources.SyncDataFileChannelHeaders);
                context.Database.ExecuteSqlCommand(Resources.SyncAuditDataFiles_1_2_7);
                context.Database.ExecuteSqlCommand(Resources.SyncAuditShiftSet);
                context.Database.ExecuteSqlCommand(Resources.AuditCompressorMeasurementType);
                context.Database.ExecuteSqlCommand(Resources.AuditCompressorType);
                context.Database.ExecuteSqlCommand(Resources.SystemCompressorType);
                context.Database.ExecuteSqlCommand(Resources.DeleteSystemComparisonOutput_1_2_0);
                context.Database.ExecuteSqlCommand(Resources.SaveAuditCompressorMeasurements_1_2_7);
                context.Database.ExecuteSqlCommand(Resources.SyncAuditCompressorMeasurements_1_2_7);
                context.Database.ExecuteSqlCommand(Resources.SaveProjectUserStatus);
                context.Database.ExecuteSqlCommand(Resources.SyncCustomer);

                context.Database.ExecuteSqlCommand(Resources.SimulatorCagiCompressorType);
                context.Database.ExecuteSqlCommand(Resources.SimulatorControlType);
                context.Database.ExecuteSqlCommand(Resources.SyncSimulatorBasicComparison);
                context.Database.ExecuteSqlCommand(Resources.SyncSimulatorCagiCompressors);
                context.Database.ExecuteSqlCommand(Resources.SyncBasicComparisonCompressorSpecs);
                context.Database.ExecuteSqlCommand(Resources.SyncSimulatorControlComparison);
                context.Database.ExecuteSqlCommand(Resources.SyncSimulatorControls);
                context.Database.ExecuteSqlCommand(Resources.SyncSystemCompressors);
                context.Database.ExecuteSqlCommand(Resources.SaveSystemCompressor_1_2_7);
                context.Database.ExecuteSqlCommand(Resources.CompressorMeasurementType);
                context.Database.ExecuteSqlCommand(Resources.SyncCompressorMeasurements_1_3_0);
                context.Database.ExecuteSqlCommand(Resources.SimulatorCompressorMeasurementType);
                context.Database.ExecuteSqlCommand(Resources.SyncSystemCompressorMeasurements);
                context.Database.ExecuteSqlCommand(Resources.SyncBasicComparisonCompressorMeasurements);
                context.Database.ExecuteSqlCommand(Resources.DeleteProjectUserStatus);
                context.Database.ExecuteSqlCommand(Resources.SaveBasicSimulatorCompressorMeasurement_1_3_0);
                context.Database.ExecuteSqlCommand(Resources.SaveSystemSimulatorCompressorMeasurement_1_3_0);
                context.Database.ExecuteSqlCommand(Resources.SyncUserProfile);
                context.Database.ExecuteSqlCommand(Resources.SaveUserUnitSettings);
                context.Database.ExecuteSqlCommand(Resources.SaveDefaultSettings);
                context.Database.ExecuteSqlCommand(Resources.SetAuditChannelNames);
                context.Database.ExecuteSqlCommand(Resources.SaveAuditDataFileChannelHeader_1_3_0);
                context.Database.ExecuteSqlCommand(Resources.SaveViewAirPath);
                // The second compressor seed script comes last in the block, after the procedures
                // and types it may need have been recreated.
                context.Database.ExecuteSqlCommand(Resources.Seed_Compressors2); 
            }

        }

        /// <summary>
        /// Applies the changes gated at 201808201359070 and 201809101657563, with two unconditional
        /// scripts between the gates.
        /// </summary>
        private static void ApplySchemaUpdates_1_1_3(BelranorDataContext context, decimal migrationId)
        {
            // A database whose newest migration is 201810261249118 fails both checks in this
            // method and skips both gated blocks. It still runs RemoveCompressor and the
            // modifiedDates script.
            if (migrationId < 201808201359070) //these were added after 1.1.2 was created
            {
                _status = "_201808171456242_auditDataSmoothing";
                context.Database.ExecuteSqlCommand(Resources._201808171456242_auditDataSmoothing);

                _status = "DeleteAuditOutputCompressorRanges";
                context.Database.ExecuteSqlCommand(Resources.DeleteAuditOutputCompressorRanges);
                _status = "DeleteAuditOutputSystemRanges";
                context.Database.ExecuteSqlCommand(Resources.DeleteAuditOutputSystemRanges);
                _status = "DropSaveAuditCompressor";
                context.Database.ExecuteSqlCommand(Resources.DropSaveAuditCompressor);
                _status = "DropSaveAuditDataFile";
                context.Database.ExecuteSqlCommand(Resources.DropSaveAuditDataFile);
                _status = "SaveAuditDataFile";
                context.Database.ExecuteSqlCommand(Resources.SaveAuditDataFile);
            }

            // Runs on every pass, between the two gated blocks.
            _status = "RemoveCompressor";
            context.Database.ExecuteSqlCommand(Resources.RemoveCompressor);

            _status = "_201809101657563_modifiedDates";
            context.Database.ExecuteSqlCommand(Resources._201809101657563_modifiedDates);

            // The drop script runs before the recreate scripts, for the same reason as the other
            // drop-then-save pairs.
            if (migrationId < 201809101657563)
            {
                _status = "DropProcedures_1_0_7_9";
                context.Database.ExecuteSqlCommand(Resources.DropProcedures_1_0_7_9);
                _status = "SaveAudit_1_0_7_9";
                context.Database.ExecuteSqlCommand(Resources.SaveAudit_1_0_7_9);
                _status = "SaveAuditDataFileChannel_1_0_7_9";
                context.Database.ExecuteSqlCommand(Resources.SaveAuditDataFileChannel_1_0_7_9);
                _status = "SaveCustomer_1_0_7_9";
                context.Database.ExecuteSqlCommand(Resources.SaveCustomer_1_0_7_9);
                _status = "SaveSimulator_1_0_7_9";
                context.Database.ExecuteSqlCommand(Resources.SaveSimulator_1_0_7_9);
            }
        }

        /// <summary>
        /// Runs the user-activity script on every pass, then recreates a set of procedures for
        /// databases older than 201810261249118.
        /// </summary>
        private static void ApplySchemaUpdates_1_1_4(BelranorDataContext context, decimal migrationId)
        {
            // Unconditional, so this script runs again on every seed.
            _status = "_201810261249118_userActivityAndSyncEntity";
            context.Database.ExecuteSqlCommand(Resources._201810261249118_userActivityAndSyncEntity);



            // This block drops first, then recreates the save procedures, the delete procedure and
            // the new user-activity procedures. A failure partway leaves the later procedures
            // missing until the next run.
            if (migrationId < 201810261249118)
            {
                _status = "DropProcedures_1_1_3_6";
                context.Database.ExecuteSqlCommand(Resources.DropProcedures_1_1_3_6);

                _status = "SaveAuditSite_1_1_3_6";
                context.Database.ExecuteSqlCommand(Resources.SaveAuditSite_1_1_3_6);

                _status = "SaveAuditUtility_1_1_3_6";
                context.Database.ExecuteSqlCommand(Resources.SaveAuditUtility_1_1_3_6);

                _status = "SaveSimulatorControl_1_1_3_6";
                context.Database.ExecuteSqlCommand(Resources.SaveSimulatorControl_1_1_3_6);

                _status = "SaveSimulatorControlComparison_1_1_3_6";
                context.Database.ExecuteSqlCommand(Resources.SaveSimulatorControlComparison_1_1_3_6);

                _status = "SaveSimulatorBasicComparison_1_1_3_6";
                context.Database.ExecuteSqlCommand(Resources.SaveSimulatorBasicComparison_1_1_3_6);

                _status = "SaveSimulatorBasicComparisonCompressor_1_1_3_6";
                context.Database.ExecuteSqlCommand(Resources.SaveSimulatorBasicComparisonCompressor_1_1_3_6);

                _status = "SaveSystemSite_1_1_3_6";
                context.Database.ExecuteSqlCommand(Resources.SaveSystemSite_1_1_3_6);

                _status = "SaveSystemUtility_1_1_3_6";
                context.Database.ExecuteSqlCommand(Resources.SaveSystemUtility_1_1_3_6);

                _status = "SaveSystemShiftSet_1_1_3_6";
                context.Database.ExecuteSqlCommand(Resources.SaveSystemShiftSet_1_1_3_6);

                _status = "SaveSystemShift_1_1_3_6";
                context.Database.ExecuteSqlCommand(Resources.SaveSystemShift_1_1_3_6);

                _status = "SaveSimulatorSystemComparison_1_1_3_6";
                context.Database.ExecuteSqlCommand(Resources.SaveSimulatorSystemComparison_1_1_3_6);

                _status = "SaveSimulatorSystem_1_1_3_6";
                context.Database.ExecuteSqlCommand(Resources.SaveSimulatorSystem_1_1_3_6);

                _status = "SaveSystemCompressorSpecs_1_1_3_6";
                context.Database.ExecuteSqlCommand(Resources.SaveSystemCompressorSpecs_1_1_3_6);

                _status = "SaveBasicCompressorSpecs_1_1_3_6";
                context.Database.ExecuteSqlCommand(Resources.SaveBasicCompressorSpecs_1_1_3_6);

                _status = "SaveAuditShift_1_1_3_6";
                context.Database.ExecuteSqlCommand(Resources.SaveAuditShift_1_1_3_6);

                _status = "SaveAuditShiftSet_1_1_3_6";
                context.Database.ExecuteSqlCommand(Resources.SaveAuditShiftSet_1_1_3_6);

                _status = "SaveAuditDataFile_1_1_3_6";
                context.Database.ExecuteSqlCommand(Resources.SaveAuditDataFile_1_1_3_6);

                _status = "SaveAuditDataFileChannelHeader_1_1_3_6";
                context.Database.ExecuteSqlCommand(Resources.SaveAuditDataFileChannelHeader_1_1_3_6);

                _status = "DeleteCustomer_1_1_3_6";
                context.Database.ExecuteSqlCommand(Resources.DeleteCustomer_1_1_3_6);

                _status = "SaveSite";
                context.Database.ExecuteSqlCommand(Resources.SaveSite);

                _status = "AddUserActivity";
                context.Database.ExecuteSqlCommand(Resources.AddUserActivity);

                _status = "SaveAuditOutputSystemData";
                context.Database.ExecuteSqlCommand(Resources.SaveAuditOutputSystemData); //fixed name
            }
        }

        /// <summary>
        /// Can be migrated in 1.1.4 for Date Field
        /// </summary>
        private void ApplySchemaUpdates_1_1_5(BelranorDataContext context, decimal migrationId)
        {
            // Databases at 201812111722402 or later return here and run none of the three scripts
            // below.
            if (migrationId >= 201812111722402)
            {
                return;
            }
            // Any exception from these three scripts is caught and dropped. The steps that follow
            // still run, and no telemetry is sent for them.
            try
            {
                _status = "201812111722402_version_1_1_5";
                context.Database.ExecuteSqlCommand(Resources._201812111722402_version_1_1_5);
                _status = "SaveProjectCustomer";
                context.Database.ExecuteSqlCommand(Resources.SaveProjectCustomer);
                _status = "SyncProjectCustomer";
                context.Database.ExecuteSqlCommand(Resources.SyncProjectCustomer);
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Runs one script, only for databases older than 201812111758457.
        /// </summary>
        private void ApplySchemaUpdates_1_1_8(BelranorDataContext context, decimal migrationId)
        {
            // Uses the same early-return style as ApplySchemaUpdates_1_1_5, but without the
            // try/catch, so a failure here reaches the outer handler.
            if (migrationId >= 201812111758457)
            {
                return;
            }

            // The label is set before the script runs, so the telemetry for a failure names this
            // step.
            _status = "201812111758457_version_1_1_8";

            //in 1.1.8 this constraint was added
            context.Database.ExecuteSqlCommand(Resources._201812111758457_version_1_1_8);
        }

        /// <summary>
        /// Runs the shared-projects script, only for databases older than 201901032241349.
        /// </summary>
        private void ApplySchemaUpdates_1_1_9(BelranorDataContext context, decimal migrationId)
        {
            if (migrationId >= 201901032241349)
            {
                return;
            }

            _status = "201901032241349_sharedProjects";
            context.Database.ExecuteSqlCommand(Resources._201901032241349_sharedProjects);


        }
      
        /// <summary>
        /// For databases older than 201903122012291, runs the full audit data script, then the new
        /// table types, then the sync procedures that use those types.
        /// </summary>
        private void ApplySchemaUpdates_1_2_0(BelranorDataContext context, decimal migrationId)
        {
            // For example, a database at 201903122012291 or later skips everything in this method.
            if (migrationId < 201903122012291)
            {
                _status = "_201903122012291_fullAuditData";
                context.Database.ExecuteSqlCommand(Resources._201903122012291_fullAuditData);

                _status = "SyncProject";
                context.Database.ExecuteSqlCommand(Resources.SyncProject);

                _status = "SaveCustomerPlaceholder";
                context.Database.ExecuteSqlCommand(Resources.SaveCustomerPlaceholder);
                context.Database.ExecuteSqlCommand(Resources.CompressorSpecsType);
                context.Database.ExecuteSqlCommand(Resources.SimulatorSystemType);
                context.Database.ExecuteSqlCommand(Resources.SystemCompressorType);
                context.Database.ExecuteSqlCommand(Resources.SystemShiftType);

                //sync business data
                _status = "SyncSimulator";
                // Only this first sync step sets a label. A failure in any later line here is
                // reported as SyncSimulator.
                context.Database.ExecuteSqlCommand(Resources.SyncSimulator);
                context.Database.ExecuteSqlCommand(Resources.SyncSimulatorSystems);
                context.Database.ExecuteSqlCommand(Resources.SyncSystemCompressorSpecs);
                context.Database.ExecuteSqlCommand(Resources.SyncSystemShiftSet);
                context.Database.ExecuteSqlCommand(Resources.SyncSystemShifts);
                context.Database.ExecuteSqlCommand(Resources.SyncSystemSite);
                context.Database.ExecuteSqlCommand(Resources.SyncSystemUtility);
                context.Database.ExecuteSqlCommand(Resources.SyncSimulatorSystemComparison);
                context.Database.ExecuteSqlCommand(Resources.SyncAudit);
                context.Database.ExecuteSqlCommand(Resources.DeleteAuditOutputCompressorPoints);
                context.Database.ExecuteSqlCommand(Resources.SyncCompressor);
                context.Database.ExecuteSqlCommand(Resources.SyncCompressorSpecs);
            }
        }

        /// <summary>
        /// Builds the folder for one project's data file. It combines CommonApplicationData, the
        /// ProgramDataLocation app setting, Data\Projects, the project id and the sub-directory,
        /// and creates the folder if it is missing.
        /// </summary>
        private string GetDirectory(IAppDataFile<IList<ChannelValue>> appData) //We are kind of duplicating code here because we aren't ready to deploy the app data service just yet
        {
            // Path.Combine throws ArgumentNullException if the ProgramDataLocation setting or
            // ProjectSubDirectory is null.
            var dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), System.Configuration.ConfigurationManager.AppSettings["ProgramDataLocation"], @"Data\Projects", appData.ProjectId.ToString(), appData.ProjectSubDirectory);

            // CreateDirectory builds every missing folder along the path, so an existing path is
            // simply returned.
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }

            return dir;
        }

        /// <summary>
        /// Returns the folder from GetDirectory joined with the entity id and a .json extension.
        /// </summary>
        private string GetFullFileName(IAppDataFile<IList<ChannelValue>> appData)
        {
            var directory = GetDirectory(appData);
            // For example, an entity id of 5 gives the folder followed by \5.json. The folder
            // already exists at this point, because GetDirectory creates it.
            return directory + "\\" + appData.EntityId + ".json";
        }

        /// <summary>
        /// Writes the data list as JSON to the file for this entity, replacing any earlier file
        /// with the same name.
        /// </summary>
        public void WriteData(IAppDataFile<IList<ChannelValue>> appData)
        {
            // Getting the path also creates the folder, so the writer below does not fail because
            // a folder is missing.
            var fileNameAndPath = GetFullFileName(appData);

            //over-write this file if it already exists.
            if (File.Exists(fileNameAndPath))
            {
                File.Delete(fileNameAndPath);
            }

            // Write the JSON data
            using (var tw = new StreamWriter(fileNameAndPath))
            {


                // The data list is serialized with Json.NET's default settings and written as a
                // single string. The using block closes the file when it ends.
                string json = JsonConvert.SerializeObject(appData.Data);
                tw.Write(json);
            }
        }
             

        /// <summary>
        /// Reads every audit data file row, follows each channel header to its channel row, writes
        /// that channel's data to a JSON file, and then deletes the row.
        /// </summary>
        private void MigrateAuditDataFiles(BelranorDataContext context)
        {
            // SqlQuery maps columns to properties by name, and the rows are not tracked, so the
            // deletes below do not conflict with these objects.
            var auditDataFiles = context.Database.SqlQuery<AuditDataFile>("Select * from dbo.AuditDataFile").ToList();

            foreach (var auditDataFile in auditDataFiles)
            {
                // The {0} placeholder becomes a parameter, so the audit id is passed as a value
                // and is never spliced into the SQL text.
                var dataFileChannelHeaders = context.Database.SqlQuery<DataFileChannelHeader>("Select * from dbo.DataFileChannelHeader where AuditDataFile_AirAuditId = {0}", auditDataFile.AirAuditId).ToList();
                foreach (var header in dataFileChannelHeaders)
                {
                    // A header whose channel row has already been deleted returns null here. That
                    // is what a second run of this method finds.
                    var channel = context.Database.SqlQuery<AuditDataFileChannel>("Select * from dbo.AuditDataFileChannel where Id = {0}", header.DataFileChannelId).FirstOrDefault();
                    // When the channel is missing, nothing is written or deleted, and the loop
                    // moves on to the next header.
                    if (channel != null)
                    {
                        IList<ChannelValue> data;
                        using (var ms = new MemoryStream(channel.ChannelData))
                        {
                            // The stored bytes are read with DataContractSerializer as a list of
                            // ChannelValue. Bytes in any other format make ReadObject throw, which
                            // stops the migration.
                            data = (IList<ChannelValue>)new DataContractSerializer(typeof(IList<ChannelValue>)).ReadObject(ms);
                            // The file is built from the audit id, the channel id and the decoded
                            // data, and then written through WriteData.
                            var appFile = new AuditChannelDataFile(auditDataFile.AirAuditId, channel.Id, data);
                            WriteData(appFile);
                        }

                        // The row is deleted only after the file has been written. If writing
                        // throws, the row stays and the next run can try it again.
                        context.Database.ExecuteSqlCommand("delete from dbo.AuditDataFileChannel where Id = {0}", header.DataFileChannelId);


                    }
                }
            }
        }

        /// <summary>
        /// Calls the SaveAuditDataFileChannel stored procedure with the entity's Id and
        /// ChannelData, and returns the first Guid the procedure selects.
        /// </summary>
        public Guid SeedChannel(BelranorDataContext context, AuditDataFileChannel entity)
        {
            // The two values are passed as SqlParameter objects, so the binary channel data goes
            // to the server as a typed parameter.
            var p0 = new SqlParameter("@Id ", entity.Id);
            var p1 = new SqlParameter("@ChannelData", entity.ChannelData);
            // First throws if the procedure returns no rows. The procedure comes from the scripts
            // that CreateStoredProcedures runs earlier in BelranorSeed.
            return context.Database.SqlQuery<Guid>("exec dbo.[SaveAuditDataFileChannel] @id, @ChannelData", p0, p1).First();
        }

        /// <summary>
        /// Creates one TelemetryClient the first time a failure is reported, then returns that same
        /// client every time after.
        /// </summary>
        private static TelemetryClient Telemetry => _telemetry ?? (_telemetry = new TelemetryClient());
    }
}
