/*
 * Adds no members to IFileReader; it marks Excel file readers as a separate type.
 */
namespace Belranor.AirSuite.Service.DataFiles
{
    public interface IExcelFileReader : IFileReader
    {
    }
}
