/*
 * Combines dialog helpers, which take a Win32 FileDialog, a file name or nothing, with file
 * operations: opening a Stream by path, an async transfer from oldPath to newPath that reports a
 * bool, and extension lookup.
 */
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Microsoft.Win32;

namespace Belranor.AirSuite.Service.Services.IoServices.Interfaces
{
    public interface IFileService
    {
        IEnumerable<FileInfo> OpenFileDialog(FileDialog fileDialog);
        FileInfo OpenSaveDialog(string fileName);
        string OpenFolderDialog();
        Stream OpenFile(string path);
        Task<bool> TransferFile(string newPath, string oldPath);
        string GetFileExtension(string fileName);
    }
}
