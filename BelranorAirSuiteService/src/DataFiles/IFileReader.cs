/*
 * Declares line reading from a file by full name: a given number of lines, all lines, or only a
 * count.
 */
using System.Collections.Generic;

namespace Belranor.AirSuite.Service.DataFiles
{
    public interface IFileReader
    {
        IList<string> ReadLines(string fullFileName, int lineCount);

        IList<string> ReadAllLines(string fullFileName);

        int CountAllLines(string fullFileName);
    }
}
