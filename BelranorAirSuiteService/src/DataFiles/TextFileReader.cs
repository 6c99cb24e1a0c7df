/*
 * Reads text files line by line and swallows every exception. The two list methods return an empty
 * list on failure, so their callers cannot tell a missing or locked file from an empty one;
 * CountAllLines returns -1 instead.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Belranor.AirSuite.Service.DataFiles
{
    public class TextFileReader : ITextFileReader
    {
        public IList<string> ReadLines(string fullFileName, int lineCount)
        {
            var lines = new List<string>();
            try
            {
                using (var reader = new StreamReader(fullFileName))
                {
                    string line;

                    while ((line = reader.ReadLine()) != null)
                    {
                        // The count is checked before adding, so at most lineCount lines are kept.
                        // A zero or negative count still opens the file and returns an empty list.
                        if (lines.Count >= lineCount) break;

                        lines.Add(line);
                    }
                }

                return lines;
            }
            catch (Exception)
            {
                return new List<string>();
            }
        }

        public IList<string> ReadAllLines(string fullFileName)
        {
            var lines = new List<string>();
            try
            {
                using (var reader = new StreamReader(fullFileName))
                {
                    string line;

                    while ((line = reader.ReadLine()) != null)
                    {
                        lines.Add(line);
                    }
                }

                return lines;
            }
            catch (Exception)
            {
                return new List<string>();
            }
        }

        /// <summary>
        /// Holds every line in memory only to count them. Returning -1 on failure separates an
        /// unreadable file from an empty one, which returns 0.
        /// </summary>
        public int CountAllLines(string fullFileName)
        {
            try
            {
                using (var reader = new StreamReader(fullFileName))
                {
                    var allLines = new List<string>();
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        allLines.Add(line);
                    }

                    var allLinesCount = allLines.Count;

                    allLines.Clear();
                    allLines = null;

                    return allLinesCount;
                }
            }
            catch (Exception)
            {
                return -1;
            }
        }
    }
}
