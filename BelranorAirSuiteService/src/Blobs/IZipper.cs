/*
 * Declares zipping one file into a returned string, and unzipping an archive into a destination
 * path, returning a string list.
 */
using System.Collections.Generic;
using System.IO.Compression;

namespace Belranor.AirSuite.Service.Blobs
{ 
    public interface IZipper
    {
        string Zip(string fullFileName);

        IList<string> Unzip(string fullFileName, string destinationPath);
    } 
}
