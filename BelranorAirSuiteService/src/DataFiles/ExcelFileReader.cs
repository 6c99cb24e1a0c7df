/*
 * Implements the file-reader interface with all three methods throwing NotSupportedException. The
 * text reader, by contrast, returns an empty list or -1 when reading fails.
 */
using System;
using System.Collections.Generic;

namespace Belranor.AirSuite.Service.DataFiles
{
    public class ExcelFileReader : IExcelFileReader
    {
        public IList<string> ReadLines(string fullFileName, int lineCount)
        {
            throw new NotSupportedException();
        }

        public IList<string> ReadAllLines(string fullFileName)
        {
            throw new NotSupportedException();
        }

        public int CountAllLines(string fullFileName)
        {
            throw new NotSupportedException();
        }
    }
}
