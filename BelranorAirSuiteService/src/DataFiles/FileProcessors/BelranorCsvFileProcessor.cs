/*
 * Declares an empty class with no members or behaviour.
 */
namespace Belranor.AirSuite.Service.DataFiles.FileProcessors
{
    public class BelranorCsvFileProcessor
    {
    }
}
