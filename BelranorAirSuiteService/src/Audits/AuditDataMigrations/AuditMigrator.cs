/*
 * Runs in the background to produce audit output for existing projects that lack it. Customers are
 * walked one by one, and each customer's projects are loaded in full. A project is processed only
 * if it has an air audit, has no saved system-points file yet, and passes the audit validator.
 * Output is built by an IAuditOutputFactory resolved from the service locator for that project.
 * Exceptions are passed to the user activity service instead of being rethrown.
 */
using Microsoft.Practices.ServiceLocation;
using Belranor.AirSuite.Core.AppDataFiles;
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Core.ReportingModels;
using Belranor.AirSuite.Repository.AuditRepositories;
using Belranor.AirSuite.Repository.Data;
using Belranor.AirSuite.Repository.Interfaces;
using Belranor.AirSuite.Repository.LibraryRepositories;
using Belranor.AirSuite.Repository.SimulatorRepositories;
using Belranor.AirSuite.Service.AppDataFiles;
using Belranor.AirSuite.Service.Users;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.IO;

namespace Belranor.AirSuite.Service.Audits.AuditDataMigrations
{
    public class AuditMigrator : IAuditMigrator
    {
        private readonly BackgroundWorker _worker;

        private readonly IAppDataFileService<IList<AuditOutputSystemPoint>> _appDataFileService;

        private readonly IUserActivityService _userActivityService;

        private readonly IAuditValidator _auditValidator;

        /// <summary>
        /// Root folder for generated output; each project's customer and project names are appended
        /// below it.
        /// </summary>
        private readonly string _basePath = ConfigurationManager.AppSettings["BaseUserFilesPath"];

        public AuditMigrator(IAppDataFileService<IList<AuditOutputSystemPoint>> appDataFileService,
            IUserActivityService userActivityService,
            IAuditValidator auditValidator)
        {
            _appDataFileService = appDataFileService;
            _userActivityService = userActivityService;
            _auditValidator = auditValidator;
            // DoWork is wired once here, so Start runs WorkerOnDoWork on a thread-pool thread.
            _worker = new BackgroundWorker();
            _worker.DoWork += WorkerOnDoWork;
        }

        public void Start()
        {
            _worker.RunWorkerAsync();
        }

        private async void WorkerOnDoWork(object sender, DoWorkEventArgs doWorkEventArgs)
        {
            try
            {
                // One data context is shared by all four repositories created below.
                var context = new BelranorDataContext();

                var customerRepository = new CustomerRepository(context);

                var projectAuditRepository = new AirAuditRepository(context);

                var projectSimulationRepository = new SimulatorRepository(context);

                var projectRepository = new ProjectRepository(context, projectAuditRepository, projectSimulationRepository);

                var customers = await customerRepository.GetHeadersAsync();

                foreach (var customer in customers)
                {
                    var projectHeaders = await projectRepository.GetByCustomerAsync(customer.Id);

                    foreach (var projectHeader in projectHeaders)
                    {
                        var project = await projectRepository.GetAsync(projectHeader.Id);

                        // Each project has its own try, so a failing project is reported and the
                        // loop moves on to the next one.
                        try
                        {
                            if (project.AirAudit == null)
                            {
                                continue;
                            }

                            var projectOutputFile = new AuditSystemPointsDataFile(project.Id);

                            // If a system-points file already exists for the project, the project
                            // is taken as done and skipped, so reruns pass over it.
                            var isExistingFile = _appDataFileService.IsExistingFile(projectOutputFile);

                            if (isExistingFile)
                            {
                                continue;
                            }

                            var isAuditValidForReporting = _auditValidator.IsAuditValidForReporting(project.AirAudit);

                            if (!isAuditValidForReporting)
                            {
                                continue;
                            }

                            // A factory is resolved for each project and disposed when the using
                            // block ends.
                            using (var auditOutputFactory = ServiceLocator.Current.GetInstance<IAuditOutputFactory>())
                            {
                                // Example: base path Base, customer " North " and project "Plant
                                // 1" give Base\North\Plant 1. The path uses customer.Name, while
                                // the customer name argument comes from
                                // project.ProjectCustomer.Name.
                                var outputPath = Path.Combine(_basePath, customer.Name.Trim() + "\\" + project.Name.Trim());

                                await auditOutputFactory.BuildOutputAsync(project.AirAudit,
                                    project.Name,
                                    project.ProjectCustomer.Name,
                                    outputPath);
                            }
                        }
                        catch (Exception ex)
                        {
                            _userActivityService.TrackException(ex);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Catches failures of the customer or project-header queries themselves, which end
                // the whole run.
                _userActivityService.TrackException(ex);
            }
        }
    }
}
