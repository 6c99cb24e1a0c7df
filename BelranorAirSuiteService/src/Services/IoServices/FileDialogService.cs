/*
 * Shows WPF-style Win32 file dialogs and turns the selection into FileInfo objects. A cancelled or
 * empty selection gives null for the single-file methods and an empty sequence for the multi-file
 * one.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Win32;
using Belranor.AirSuite.Service.Services.IoServices.Interfaces;

namespace Belranor.AirSuite.Service.Services.IoServices
{
    public class FileDialogService : IFileDialogService
    {
        public FileInfo ShowSaveAsFileDialog(string filter, string title, string projectPath, string fileName)
        {
            var dialogWindow = new SaveFileDialog
            {
                Filter = filter,
                CheckPathExists = true,
                InitialDirectory = projectPath,
                Title = title,
                FileName = fileName
            };
            var dialogResult = dialogWindow.ShowDialog();
            // Returns null when no file name is set or when the dialog result is anything other
            // than true.
            if (!dialogWindow.SafeFileNames.Any() || (!dialogResult.HasValue || !dialogResult.Value))
                return null;

            return new FileInfo(dialogWindow.FileName);
        }

        public FileInfo ShowSingleFileDialog(string filter, string title)
        {
            var dialogWindow = new OpenFileDialog
            {
                Multiselect = false,
                Filter = filter,
                CheckPathExists = true,
                CheckFileExists = true,
                Title = title
            };
            // The dialog result is ignored; a cancel is detected through SafeFileNames being
            // empty.
            dialogWindow.ShowDialog();
            if (!dialogWindow.SafeFileNames.Any())
                return null;

            return new FileInfo(dialogWindow.FileName);
        }

        public IEnumerable<FileInfo> ShowMultiFileDialog(string filter, string title, string projectPath)
        {
            var dialogWindow = new OpenFileDialog
            {
                Multiselect = true,
                Filter = filter,
                CheckPathExists = true,
                CheckFileExists = true,
                InitialDirectory = projectPath,
                Title = title
            };
            dialogWindow.ShowDialog();
            if (!dialogWindow.SafeFileNames.Any())
                return Enumerable.Empty<FileInfo>();

            // The FileInfo objects are created lazily, each time the returned sequence is
            // enumerated.
            return dialogWindow.FileNames.Select(x => new FileInfo(x));
        }
    }
}
