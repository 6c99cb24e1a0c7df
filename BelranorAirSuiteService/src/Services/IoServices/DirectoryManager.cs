/*
 * Deletes a directory and everything in it, but only when the lowercased path starts with one of
 * two fixed roots and the directory exists. Otherwise it throws ArgumentException before deleting
 * anything.
 */
using Belranor.AirSuite.Service.Services.IoServices.Interfaces;
using System;
using System.IO;

namespace Belranor.AirSuite.Service.Services.IoServices
{
    public class DirectoryManager
    {
        public static void DeleteDirectoryRecursively(string path)
        {
            if (!path.ToLower().StartsWith(@"c:\programdata\airsuite") &&
                !path.ToLower().StartsWith(@"c:\belranor"))
            {
                throw new ArgumentException("Unexpected path:" + path);
            }
            if (!Directory.Exists(path))
            {
                throw new ArgumentException("Directory does not exist:" + path);
            }
            Directory.Delete(path, true);
        }
    }
}
