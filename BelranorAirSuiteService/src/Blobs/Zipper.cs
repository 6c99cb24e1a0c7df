/*
 * Zips a single file by copying it into an emptied staging folder under the common application
 * data path and archiving that folder. Unzip extracts an archive into a temporary "Unzip"
 * subfolder and then moves its files into the destination. A file whose MD5 matches a same-named
 * file already in the destination is dropped, not moved. The staging and temporary folders are
 * cleared and removed after each call.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;

namespace Belranor.AirSuite.Service.Blobs
{
    public class Zipper : IZipper
    {
        public string Zip(string fullFileName)
        {
            if (!File.Exists(fullFileName))
            {
                // A missing source file yields an empty string instead of an archive path.
                return string.Empty;
            }

            var path = Path.GetDirectoryName(fullFileName);
            var filename = Path.GetFileNameWithoutExtension(fullFileName);
            var datFileName = Path.GetFileName(fullFileName);
            
            // "C:\data\log.dat" gives "C:\data\log.zip", which replaces any existing zip with that
            // name.
            var destinationFileName = Path.Combine(path, filename + ".zip");

            if (File.Exists(destinationFileName))
            {
                File.Delete(destinationFileName);
            }

            var zipPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                ConfigurationManager.AppSettings["ProgramDataLocation"], "Zip");

            // The staging folder is cleared first so that the archive holds only the copied file.
            if (Directory.Exists(zipPath))
            {
                DeleteFiles(zipPath);
            }
            else
            {
                // ReSharper disable once AssignNullToNotNullAttribute
                Directory.CreateDirectory(zipPath);
            }

            // ReSharper disable once AssignNullToNotNullAttribute
            File.Copy(fullFileName, Path.Combine(zipPath, datFileName), true);

            // With includeBaseDirectory set to false, the file sits at the root of the archive.
            System.IO.Compression.ZipFile.CreateFromDirectory(zipPath, destinationFileName, System.IO.Compression.CompressionLevel.Optimal, false);

            DeleteFiles(zipPath);
            Services.IoServices.DirectoryManager.DeleteDirectoryRecursively(zipPath);

            return destinationFileName;
        }

        public IList<string> Unzip(string fullFileName, string destinationPath)
        {
            var unzipPath = Path.Combine(destinationPath, "Unzip");
            // ExtractToDirectory throws if an entry's file already exists in the Unzip folder, so
            // that folder must be empty or absent.
            System.IO.Compression.ZipFile.ExtractToDirectory(fullFileName, unzipPath);

            var extractedFullFileNames = new List<string>();

            var directory = new DirectoryInfo(unzipPath);
            foreach (var fileInfo in directory.GetFiles())
            {
                var newFileMd5 = CalculateMd5(fileInfo.FullName);

                var fileToSave = Path.Combine(destinationPath, fileInfo.Name);

                // A same-named destination file is kept when its hash matches and replaced
                // otherwise.
                if (File.Exists(fileToSave))
                {
                    var existingFileMd5 = CalculateMd5(fileToSave);

                    if (existingFileMd5 == newFileMd5)
                    {
                        continue;
                    }

                    File.Delete(fileToSave);
                }

                fileInfo.MoveTo(fileToSave);
                // Only moved files are returned. Skipped duplicates stay in the Unzip folder until
                // DeleteFiles removes them.
                extractedFullFileNames.Add(fileToSave);
            }

            DeleteFiles(directory.FullName);
            directory.Delete();

            return extractedFullFileNames;
        }

        private void DeleteFiles(string path)
        {
            var directory = new DirectoryInfo(path);
            foreach (var fileInfo in directory.GetFiles())
            {
                // Attributes are reset to Normal so that read-only files can be deleted.
                fileInfo.Attributes = FileAttributes.Normal;
                fileInfo.Delete();
            }
        }

        private static string CalculateMd5(string filename)
        {
            var fileBytes = File.ReadAllBytes(filename);

            var md5 = System.Security.Cryptography.MD5.Create();
            md5.TransformBlock(fileBytes, 0, fileBytes.Length, null, 0);
            md5.TransformFinalBlock(new byte[0], 0, 0);
            return Convert.ToBase64String(md5.Hash);
        }
    }
}
