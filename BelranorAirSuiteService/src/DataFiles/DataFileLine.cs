/*
 * Pairs a line's position with its comma-split fields. Splitting happens once, in the constructor,
 * with no handling of quoted commas.
 */
namespace Belranor.AirSuite.Service.DataFiles
{
    public class DataFileLine
    {
        public DataFileLine(int index, string line)
        {
            Index = index;
            Splits = line.Split(',');
        }

        public int Index { get; set; }

        public string[] Splits { get; set; }
    }
}
