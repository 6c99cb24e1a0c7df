/*
 * Runs the report generator end to end against the in-memory database. Each test saves the rows a
 * section reads through Save, calls Create with one section, and then inspects the PDF written at
 * the dialog's fixed path. The constructor builds a container with the service registrations and a
 * dialog that always answers with Report.pdf in a fresh temporary folder. It then sets the project
 * in the shared project container before resolving the generator. Dispose removes the folder, so
 * no output outlives a test.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Migrations;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Autofac;
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Core.AuthModels;
using Belranor.AirSuite.Core.Interfaces;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Core.ReportingModels;
using Belranor.AirSuite.Core.SimulatorModels;
using Belranor.AirSuite.Repository.Data;
using Belranor.AirSuite.Service.Models.Reports;
using Belranor.AirSuite.Service.Models.Simulators;
using Belranor.AirSuite.Service.Reporting;
using Belranor.AirSuite.Service.Services.AuditServices;
using Belranor.AirSuite.Service.Services.Interfaces;
using Belranor.AirSuite.Service.Services.IoServices.Interfaces;
using Xunit;

namespace Belranor.AirSuite.Tests.Service
{
    /// <summary>
    /// ReportGenerator registered as the App's ServiceModule registers it, its save dialog answering with a
    /// temporary file. The reports read the context, on Effort's in-memory database (InMemoryDbConfiguration).
    /// </summary>
    public class ReportGeneratorTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own empty folder; the
        /// unknown-section test's empty-folder assertion depends on that.
        /// </summary>
        private readonly string _folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
        private readonly ReportTemplate _template = new ReportTemplate { Id = 5, Name = "Tables Only" };
        private readonly Project _project;
        private readonly IReportGenerator _generator;

        public ReportGeneratorTests()
        {
            // The project keeps its CustomerId so the basic comparison test can save a customer
            // under the same key and satisfy the project's foreign key.
            _project = new Project
            {
                Id = Guid.NewGuid(),
                CustomerId = Guid.NewGuid(),
                Name = "Plant 1",
                DateCreated = DateTime.Now,
                DateModified = DateTime.Now,
                ProjectCustomer = new ProjectCustomer { Name = "Acme", DateCreated = DateTime.Now }
            };

            // The dialog is registered through Build's last hook, so it replaces any scanned
            // IFileDialogService and Create writes to this path without showing a window.
            var container = ServiceContainer.Build(b =>
                b.RegisterInstance<IFileDialogService>(new SaveDialog(Path.Combine(_folder, "Report.pdf"))));

            // The project container is registered as a single instance, so the generator resolved
            // next reads this same project.
            container.Resolve<IProjectContainer>().Set(_project, new Customer { Name = "Acme" });
            _generator = container.Resolve<IReportGenerator>();
        }

        [Fact]
        public void Create_AuditSection_WritesTheSystemSummary()
        {
            Save(new AuditOutputSystemSummary
            {
                Id = Guid.NewGuid(),
                ProjectId = _project.Id,
                DateCreated = DateTime.Now,
                AverageFlow = 812.5m,
                FlowUnit = "SCFM",
                AveragePressure = 104.2m,
                PressureUnit = "PSI",
                MonetaryUnit = "$",
                TotalAnnualCost = 48250m
            });

            // Create is given _project, whose Id the saved summary carries in ProjectId.
            Create(new BasicReportSection(_template, "Audit System Summary Table", 19));

            var report = File.ReadAllText(Path.Combine(_folder, "Report.pdf"));
            // A PDF begins with the %PDF header, so this checks that a real document was written.
            Assert.StartsWith("%PDF", report);
            // The flow unit appears as stored, but the pressure row below expects psig even though
            // the stored unit is PSI.
            Assert.Contains("AverageFlow: 812.5 SCFM", report);
            Assert.Contains("AveragePressure: 104.2 psig", report);
            // The row's last field, the total annual cost, lies far past the page's edge unless the row is wrapped:
            // each line holds at most the 100 characters of 9-point Courier that the page's width takes.
            var lines = Regex.Matches(report, @"^\((.*)\) '$", RegexOptions.Multiline).Cast<Match>().Select(x => x.Groups[1].Value).ToList();
            // The regex collects the text of each "(text) '" line, the PDF operator that moves to
            // the next line and shows text. The cost 48250 is expected as $48,250, with a
            // thousands separator.
            Assert.Contains(lines, x => x.Contains("TotalAnnualCost: Total Annual Cost = $48,250"));
            // The failure message is the offending line itself, so a row that is too long shows up
            // whole.
            Assert.All(lines, x => Assert.True(x.Length <= 100, x));
        }

        [Fact]
        public void Create_BasicComparisonSection_WritesItsCompressors()
        {
            // SimulatorTypeId 2 must exist in SimulatorTypes before the simulator is saved, which
            // the AddOrUpdate below makes sure of.
            var simulator = new Simulator
            {
                Id = Guid.NewGuid(),
                ProjectId = _project.Id,
                SimulatorTypeId = 2,
                Name = "Basic Comparison",
                DateCreated = DateTime.Now,
                DateModified = DateTime.Now,
                BasicComparison = new SimulatorBasicComparison { LoadPressure = 100, UnloadPressure = 110 }
            };
            // The specs feed the written row: the asserted RatedEfficiency of 20 equals 60 / 300 ×
            // 100 from RatedPackage and RatedFullLoadCapacity.
            simulator.BasicComparison.Compressors.Add(new SimulatorCagiCompressor
            {
                Id = Guid.NewGuid(),
                DateCreated = DateTime.Now,
                Name = "C1",
                ModelNumber = "GA-75",
                Type = "Rotary Screw",
                ControlType = "Load/Unload",
                CompressorSpecs = new CompressorSpecs { Id = Guid.NewGuid(), DateCreated = DateTime.Now, RatedPackage = 60, RatedFullLoadCapacity = 300 }
            });
            // The project's rows: its user, its customer and itself.
            var user = new UserProfile { Id = Guid.NewGuid(), DateCreated = DateTime.Now, DateModified = DateTime.Now };
            // The customer takes the project's CustomerId and the user's Id, so the rows saved
            // together link by key.
            var customer = new Customer { Id = _project.CustomerId, UserProfileId = user.Id, Name = "Acme", Address = "1 Main St", City = "Springfield", PostalCode = "12345", DateCreated = DateTime.Now, DateModified = DateTime.Now };
            // This is set before Save so the project row points at the user saved in the same
            // call.
            _project.UserProfileId = user.Id;
            // A separate context saves the type first, ahead of the rows that refer to it.
            using (var context = new BelranorDataContext())
            {
                // As Configuration seeds it; any test on this database may have added it already.
                context.SimulatorTypes.AddOrUpdate(new SimulatorType { Id = 2, Name = "Basic Comparison" });
                // AddOrUpdate matches by key, so when the shared database already holds Id 2 the
                // row is updated instead of failing as a duplicate.
                context.SaveChanges();
            }
            // All four rows go in one SaveChanges, so the foreign keys only need to agree among
            // them.
            Save(user, customer, _project, simulator);

            Create(new SimulatorReportSection(_template, new BasicComparison(simulator, null, null), 6));

            var report = File.ReadAllText(Path.Combine(_folder, "Report.pdf"));
            Assert.Contains("Model: GA-75", report);
            // The trailing bar ends the value in the written row, so 20 is not matched as the
            // start of a longer number such as 200.
            Assert.Contains("RatedEfficiency: 20 |", report);
            // 105 is the midpoint of the load pressure 100 and the unload pressure 110.
            Assert.Contains("SystemPressure: 105", report);
        }

        [Fact]
        public void Create_SectionWithoutReportClass_WritesNothing()
        {
            // Configuration id 8 is seeded for no section, and no report class carries it.
            Create(new BasicReportSection(_template, "Unknown", 8));

            // The dialog only names a path, so an empty folder means nothing was written there.
            Assert.Empty(Directory.GetFiles(_folder));
        }

        public void Dispose()
        {
            // The delete is recursive, so the report written by a test goes with the folder.
            Directory.Delete(_folder, true);
        }

        /// <summary>
        /// Each entity goes into the set of its runtime type, so one call can save rows of several
        /// types. A fresh context per call keeps nothing tracked between saves.
        /// </summary>
        private static void Save(params object[] entities)
        {
            using (var context = new BelranorDataContext())
            {
                foreach (var entity in entities)
                    context.Set(entity.GetType()).Add(entity);
                context.SaveChanges();
            }
        }

        private void Create(IReportSection section)
        {
            // Last, Create opens the saved file through the Windows shell, which this machine lacks.
            var error = Record.Exception(() => _generator.Create(_project, new[] { section }, "Report"));
            // Any other exception fails the test, with its full text as the message.
            Assert.True(error == null || error is System.ComponentModel.Win32Exception, error?.ToString());
        }

        /// <summary>
        /// Only the save-as dialog answers; the open dialogs throw, so a path that tries to pick a
        /// file to read fails the test.
        /// </summary>
        private class SaveDialog : IFileDialogService
        {
            private readonly string _path;

            public SaveDialog(string path)
            {
                _path = path;
            }

            /// <summary>
            /// Ignores the filter, title, folder and file name and always returns the path given to
            /// the constructor.
            /// </summary>
            public FileInfo ShowSaveAsFileDialog(string filter, string title, string projectPath, string fileName) => new FileInfo(_path);

            public FileInfo ShowSingleFileDialog(string filter, string title) => throw new NotSupportedException();

            public IEnumerable<FileInfo> ShowMultiFileDialog(string filter, string title, string projectPath) => throw new NotSupportedException();
        }
    }
}
