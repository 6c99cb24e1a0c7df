/*
 * Renders selected report sections into one combined file chosen by the user, then opens it.
 * Create asks for a save path and maps each section's configuration id to a report class found by
 * reflection. It adds one report per mapped section to a ReportBook and renders the book in the
 * format given by the file extension. RenderReport and WriteFile turn the rendered bytes into the
 * file, and AddReport binds each report to its project or entity.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows;
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Core.Interfaces;
using Belranor.AirSuite.Reporting;
using Belranor.AirSuite.Reporting.Audits.Tables;
using Belranor.AirSuite.Service.Services;
using Belranor.AirSuite.Service.Services.Interfaces;
using Belranor.AirSuite.Service.Services.IoServices.Interfaces;
using Telerik.Reporting;
using Telerik.Reporting.Processing;
using Binding = System.Windows.Data.Binding;

namespace Belranor.AirSuite.Service.Reporting
{
    public class ReportGenerator : IReportGenerator
    {
        /// <summary>
        /// Stays empty, so the renderer receives no device-specific settings.
        /// </summary>
        private readonly Hashtable _deviceInfo;
        private readonly ReportProcessor _reportProcessor;
        private IFileDialogService _fileDialogService;
        private readonly IProjectContainer _projectContainer;

        private readonly IList<string> _validFormats = new List<string>
        {
            "IMAGE",
            "XLSX",
            "PDF",
            "PPTX",
            "DOCX"
        };

        public ReportGenerator(IFileDialogService fileDialogService, IProjectContainer projectContainer)
        {
            _fileDialogService = fileDialogService;
            _projectContainer = projectContainer;
            _deviceInfo = new Hashtable();
            _reportProcessor = new ReportProcessor();
        }

        public void Create(Project project, IEnumerable<IReportSection> combinedReports, string reportName)
        {
            // The dialog opens in a Reports folder under the project path, which is created first
            // if missing.
            var matchingProjectFolder = _projectContainer.ProjectPath;
            var reportPath = System.IO.Path.Combine(matchingProjectFolder, "Reports");

            if (!System.IO.Directory.Exists(reportPath))
                System.IO.Directory.CreateDirectory(reportPath);

            var folder = _fileDialogService.ShowSaveAsFileDialog(
                "PDF|*.PDF|Excel|*.XLSX|Word|*.DOCX|PowerPoint|*.PPTX|Image|*.tif",
                "Save Report",
                reportPath, project.ProjectCustomer.Name + " " + reportName);

            // A null result ends the call with nothing written.
            if (folder == null) return;
            // An existing file at the chosen path is kept by renaming it with a timestamp prefix
            // before anything is rendered.
            if (System.IO.File.Exists(folder.FullName))
                System.IO.File.Move(folder.FullName,
                    System.IO.Path.Combine(folder.DirectoryName, $"{DateTime.Now:yyyy-MM-dd-hh-mm-ss} {folder.Name}"));

            // The rename above happens even when there are no sections to render.
            if (!combinedReports.Any()) return;

            var format = GetFileFormat(folder.Extension);

            if (!_validFormats.Contains(format)) throw new ArgumentException("Invalid file format " + format);

            var reportType = typeof(Report);

            // Collects concrete Report subclasses from the assembly holding AuditSystemSummary.
            // Each one with a public static ReportSectionConfigurationId becomes the entry for
            // that id, and two classes with the same id make Add throw.
            var reportTypes = typeof(AuditSystemSummary).Assembly.GetTypes()
                .Where(x => x.IsSubclassOf(reportType) && !x.IsInterface && !x.IsAbstract);

            var reportsDictionary = new Dictionary<int, Type>();

            foreach (var r in reportTypes)
            {
                var p = r.GetProperty("ReportSectionConfigurationId", BindingFlags.Static | BindingFlags.Public);
                if (p == null) continue;
                
                // The property must return an int, or the unboxing cast throws.
                var id = (int)p.GetValue(null);
                reportsDictionary.Add(id, r);
            }

            if (System.IO.File.Exists(folder.FullName))
                System.IO.File.Move(folder.FullName,
                    System.IO.Path.Combine(folder.DirectoryName, $"{DateTime.Now:yyyy-MM-dd-hh-mm-ss} {folder.Name}"));

            var reportName2 = System.IO.Path.GetFileNameWithoutExtension(folder.FullName);
            using (var reportBook = new ReportBook())
            {
                // Sections whose id matches no report class are skipped without notice. A section
                // with an empty EntityId gets the project id through the ProjectId parameter.
                foreach (var r in combinedReports)
                    if (reportsDictionary.ContainsKey(r.ReportSectionConfigurationId))
                    {
                        var creator = Activator.CreateInstance(reportsDictionary[r.ReportSectionConfigurationId]) as Report;

                        if (r.EntityId == Guid.Empty)
                            AddReport(creator, reportBook, project.Id, "ProjectId");
                        else AddReport(creator, reportBook, r.EntityId, "EntityId");
                    }

                // When no section matched, nothing is rendered or opened.
                if (!reportBook.ReportSources.Any()) return;

                // The rendered file is named after this: choosing Site Report.pdf gives
                // DocumentName Site Report, and WriteFile writes Site Report plus the renderer's
                // extension.
                reportBook.DocumentName = reportName2;

                var instanceReportSource = new InstanceReportSource
                {
                    ReportDocument = reportBook
                };

                RenderReport(folder.DirectoryName, instanceReportSource, format);
            }

            // Opens the saved file with the shell's associated program.
            var info = new ProcessStartInfo(folder.FullName);

            using (var process = new Process())
            {
                info.UseShellExecute = true;
                process.StartInfo = info;
                process.Start();
            }
        }

        private string GetFileFormat(string fileExtension)
        {
            // The extension .tif maps to IMAGE. Otherwise dots are stripped and the name is
            // matched without regard to case, so .docx gives DOCX and an unlisted extension makes
            // First throw.
            if (fileExtension.Equals(".tif", StringComparison.InvariantCultureIgnoreCase)) return "IMAGE";

            fileExtension = fileExtension.Replace(".", string.Empty);
            return _validFormats.First(x => x.Equals(fileExtension, StringComparison.InvariantCultureIgnoreCase));
        }

        private void RenderReport(string path, InstanceReportSource reportSource, string fileFormat)
        {
            var result = _reportProcessor.RenderReport(
                fileFormat,
                reportSource,
                _deviceInfo);

            WriteFile(path, result);
        }

        private void WriteFile(string path, RenderingResult result)
        {
            var fileName = result.DocumentName + "." + result.Extension;

            var filePath = System.IO.Path.Combine(path, fileName);

            if (!System.IO.Directory.Exists(path))
                System.IO.Directory.CreateDirectory(path);

            // FileMode.Create overwrites any file already at this path.
            using (var fs = new System.IO.FileStream(filePath, System.IO.FileMode.Create))
            {
                fs.Write(result.DocumentBytes, 0, result.DocumentBytes.Length);
            }
        }

        private void AddReport(Report report, ReportBook reportBook, Guid paramaterId, string parameterName)
        {
            // The id is passed in its string form to the named report parameter.
            report.ReportParameters[parameterName].Value = paramaterId.ToString();
            var instanceReportSource = new InstanceReportSource
            {
                ReportDocument = report
            };

            reportBook.ReportSources.Add(instanceReportSource);
        }
    }
}
