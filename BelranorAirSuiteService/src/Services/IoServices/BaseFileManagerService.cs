/*
 * Base implementation of the file service: it reads file extensions, opens streams, shows Win32
 * open, save and folder dialogs, and copies files. Every member is virtual so subclasses can
 * replace single steps. OpenSaveDialog routes through OpenFileDialog, and TransferFile through
 * OpenFile, so overriding those also changes the methods built on them.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Win32;
using Belranor.AirSuite.Service.Services.Interfaces;
using Belranor.AirSuite.Service.Services.IoServices.Interfaces;

namespace Belranor.AirSuite.Service.Services.IoServices
{
    public abstract class BaseFileManagerService : IFileService
    {
        public virtual string GetFileExtension(string fileName)
        {
            // Path.GetExtension returns the extension with its leading dot, for example ".csv". A
            // name without an extension throws instead of returning an empty string.
            var extension = Path.GetExtension(fileName);
            if (string.IsNullOrWhiteSpace(extension))
                throw new ArgumentException(string.Format("Unable to determine file extension for fileName: {0}", fileName));
            return extension;
        }

        public virtual Stream OpenFile(string path)
        {
            return File.Open(path, FileMode.Open);
        }

        public virtual IEnumerable<FileInfo> OpenFileDialog(FileDialog fileDialog)
        {
            var fileInfos = new List<FileInfo>();
            // ShowDialog returns a nullable bool, so both cancel (false) and no result (null)
            // produce the empty list.
            if (fileDialog.ShowDialog() == true)
            {
                for (var i = 0; i < fileDialog.SafeFileNames.Length; i++)
                {
                    var fileInfo = new FileInfo(fileDialog.FileNames[i]);
                    fileInfos.Add(fileInfo);
                }
            }
            return fileInfos;
        }

        public virtual string OpenFolderDialog()
        {
            var folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();

            if (folderBrowserDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                return folderBrowserDialog.SelectedPath;
            }

            // An empty string, not null, signals that the folder dialog was cancelled.
            return string.Empty;
        }

        public virtual FileInfo OpenSaveDialog(string fileName)
        {
            var saveFileDialog = new SaveFileDialog
            {
                AddExtension = true,
                DefaultExt = GetFileExtension(fileName),
                FileName = fileName
            };
            saveFileDialog.Filter = string.Format("File |*.{0}", saveFileDialog.DefaultExt);
            // OpenFileDialog returns an empty list on cancel, so this returns null when the user
            // cancels.
            return OpenFileDialog(saveFileDialog).FirstOrDefault();
        }

        public virtual async Task<bool> TransferFile(string newPath, string oldPath)
        {
            var result = true;
            // The copy runs on a thread pool thread. Exceptions from File.Open, for a missing
            // source, or from File.Create propagate through the await.
            await Task.Run(() =>
            {
                using (var file = OpenFile(oldPath))
                {
                    if (file != null)
                    {
                        var directoryName = Path.GetDirectoryName(newPath);
                        if (!Directory.Exists(directoryName))
                        {
                            Directory.CreateDirectory(directoryName);
                        }
                        using (var fileStream = File.Create(newPath))
                        {
                            // The stream is rewound before copying; an overridden OpenFile might
                            // return a stream that is not positioned at its start.
                            file.Seek(0L, SeekOrigin.Begin);
                            file.CopyTo(fileStream);
                        }
                        return;
                    }
                    // Reached only when OpenFile returns null, which an override may do; the
                    // result then becomes false.
                    result = false;
                }
            });
            return result;
        }
    }
}
