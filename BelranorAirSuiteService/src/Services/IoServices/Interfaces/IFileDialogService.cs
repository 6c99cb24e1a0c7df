/*
 * Declares dialog-driven file picks that each take a filter and a title: a save-as target seeded
 * with a project path and file name, one file, or several files.
 */
using System.Collections.Generic;
using System.IO;

namespace Belranor.AirSuite.Service.Services.IoServices.Interfaces
{
    public interface IFileDialogService
    {
        FileInfo ShowSaveAsFileDialog(string filter, string title, string projectPath, string fileName);
        FileInfo ShowSingleFileDialog(string filter, string title);
        IEnumerable<FileInfo> ShowMultiFileDialog(string filter, string title, string projectPath);
    }
}
